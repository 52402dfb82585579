namespace ListItemEditor.Lists {
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class GetListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetList", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public ListItemEditor.Lists.GetListRequestBody Body;
        
        public GetListRequest() {
        }
        
        public GetListRequest(ListItemEditor.Lists.GetListRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class GetListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetListResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public ListItemEditor.Lists.GetListResponseBody Body;
        
        public GetListResponse() {
        }
        
        public GetListResponse(ListItemEditor.Lists.GetListResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class GetListAndViewResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetListAndViewResult;
        
        public GetListAndViewResponseBody() {
        }
        
        public GetListAndViewResponseBody(System.Xml.XmlElement GetListAndViewResult) {
            this.GetListAndViewResult = GetListAndViewResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class DeleteListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DeleteListResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public ListItemEditor.Lists.DeleteListResponseBody Body;
        
        public DeleteListResponse() {
        }
        
        public DeleteListResponse(ListItemEditor.Lists.DeleteListResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class DeleteListResponseBody {
        
        public DeleteListResponseBody() {
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class AddListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AddList", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public ListItemEditor.Lists.AddListRequestBody Body;
        
        public AddListRequest() {
        }
        
        public AddListRequest(ListItemEditor.Lists.AddListRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class AddListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AddListResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public ListItemEditor.Lists.AddListResponseBody Body;
        
        public AddListResponse() {
        }
        
        public AddListResponse(ListItemEditor.Lists.AddListResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class AddListResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement AddListResult;
        
        public AddListResponseBody() {
        }
        
        public AddListResponseBody(System.Xml.XmlElement AddListResult) {
            this.AddListResult = AddListResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class AddListFromFeatureResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AddListFromFeatureResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public ListItemEditor.Lists.AddListFromFeatureResponseBody Body;
        
        public AddListFromFeatureResponse() {
        }
        
        public AddListFromFeatureResponse(ListItemEditor.Lists.AddListFromFeatureResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class AddListFromFeatureResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement AddListFromFeatureResult;
        
        public AddListFromFeatureResponseBody() {
        }
        
        public AddListFromFeatureResponseBody(System.Xml.XmlElement AddListFromFeatureResult) {
            this.AddListFromFeatureResult = AddListFromFeatureResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class UpdateListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateList", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public ListItemEditor.Lists.UpdateListRequestBody Body;
        
        public UpdateListRequest() {
        }
        
        public UpdateListRequest(ListItemEditor.Lists.UpdateListRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class UpdateListResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement UpdateListResult;
        
        public UpdateListResponseBody() {
        }
        
        public UpdateListResponseBody(System.Xml.XmlElement UpdateListResult) {
            this.UpdateListResult = UpdateListResult;
        }
    }
}

namespace ListItemEditor.Views {
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class UpdateViewHtmlResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement UpdateViewHtmlResult;
        
        public UpdateViewHtmlResponseBody() {
        }
        
        public UpdateViewHtmlResponseBody(System.Xml.XmlElement UpdateViewHtmlResult) {
            this.UpdateViewHtmlResult = UpdateViewHtmlResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateViewHtml2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateViewHtml2", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public ListItemEditor.Views.UpdateViewHtml2RequestBody Body;
        
        public UpdateViewHtml2Request() {
        }
        
        public UpdateViewHtml2Request(ListItemEditor.Views.UpdateViewHtml2RequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class UpdateViewHtml2RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string listName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string viewName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public System.Xml.XmlElement viewProperties;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public System.Xml.XmlElement toolbar;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public System.Xml.XmlElement viewHeader;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public System.Xml.XmlElement viewBody;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public System.Xml.XmlElement viewFooter;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public System.Xml.XmlElement viewEmpty;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public System.Xml.XmlElement rowLimitExceeded;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public System.Xml.XmlElement query;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public System.Xml.XmlElement viewFields;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public System.Xml.XmlElement aggregations;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public System.Xml.XmlElement formats;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public System.Xml.XmlElement rowLimit;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string openApplicationExtension;
        
        public UpdateViewHtml2RequestBody() {
        }
        
        public UpdateViewHtml2RequestBody(string listName, string viewName, System.Xml.XmlElement viewProperties, System.Xml.XmlElement toolbar, System.Xml.XmlElement viewHeader, System.Xml.XmlElement viewBody, System.Xml.XmlElement viewFooter, System.Xml.XmlElement viewEmpty, System.Xml.XmlElement rowLimitExceeded, System.Xml.XmlElement query, System.Xml.XmlElement viewFields, System.Xml.XmlElement aggregations, System.Xml.XmlElement formats, System.Xml.XmlElement rowLimit, string openApplicationExtension) {
            this.listName = listName;
            this.viewName = viewName;
            this.viewProperties = viewProperties;
            this.toolbar = toolbar;
            this.viewHeader = viewHeader;
            this.viewBody = viewBody;
            this.viewFooter = viewFooter;
            this.viewEmpty = viewEmpty;
            this.rowLimitExceeded = rowLimitExceeded;
            this.query = query;
            this.viewFields = viewFields;
            this.aggregations = aggregations;
            this.formats = formats;
            this.rowLimit = rowLimit;
            this.openApplicationExtension = openApplicationExtension;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateViewHtml2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateViewHtml2Response", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public ListItemEditor.Views.UpdateViewHtml2ResponseBody Body;
        
        public UpdateViewHtml2Response() {
        }
        
        public UpdateViewHtml2Response(ListItemEditor.Views.UpdateViewHtml2ResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ViewsSoapClient : System.ServiceModel.ClientBase<ListItemEditor.Views.ViewsSoap>, ListItemEditor.Views.ViewsSoap {
        
        public ViewsSoapClient() {
        }
        
        public ViewsSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ViewsSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ViewsSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ViewsSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Views.GetViewResponse ListItemEditor.Views.ViewsSoap.GetView(ListItemEditor.Views.GetViewRequest request) {
            return base.Channel.GetView(request);
        }
        
        public System.Xml.XmlElement GetView(string listName, string viewName) {
            ListItemEditor.Views.GetViewRequest inValue = new ListItemEditor.Views.GetViewRequest();
            inValue.Body = new ListItemEditor.Views.GetViewRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.viewName = viewName;
            ListItemEditor.Views.GetViewResponse retVal = ((ListItemEditor.Views.ViewsSoap)(this)).GetView(inValue);
            return retVal.Body.GetViewResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Views.GetViewHtmlResponse ListItemEditor.Views.ViewsSoap.GetViewHtml(ListItemEditor.Views.GetViewHtmlRequest request) {
            return base.Channel.GetViewHtml(request);
        }
        
        public System.Xml.XmlElement GetViewHtml(string listName, string viewName) {
            ListItemEditor.Views.GetViewHtmlRequest inValue = new ListItemEditor.Views.GetViewHtmlRequest();
            inValue.Body = new ListItemEditor.Views.GetViewHtmlRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.viewName = viewName;
            ListItemEditor.Views.GetViewHtmlResponse retVal = ((ListItemEditor.Views.ViewsSoap)(this)).GetViewHtml(inValue);
            return retVal.Body.GetViewHtmlResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Views.DeleteViewResponse ListItemEditor.Views.ViewsSoap.DeleteView(ListItemEditor.Views.DeleteViewRequest request) {
            return base.Channel.DeleteView(request);
        }
        
        public void DeleteView(string listName, string viewName) {
            ListItemEditor.Views.DeleteViewRequest inValue = new ListItemEditor.Views.DeleteViewRequest();
            inValue.Body = new ListItemEditor.Views.DeleteViewRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.viewName = viewName;
            ListItemEditor.Views.DeleteViewResponse retVal = ((ListItemEditor.Views.ViewsSoap)(this)).DeleteView(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Views.AddViewResponse ListItemEditor.Views.ViewsSoap.AddView(ListItemEditor.Views.AddViewRequest request) {
            return base.Channel.AddView(request);
        }
        
        public System.Xml.XmlElement AddView(string listName, string viewName, System.Xml.XmlElement viewFields, System.Xml.XmlElement query, System.Xml.XmlElement rowLimit, string type, bool makeViewDefault) {
            ListItemEditor.Views.AddViewRequest inValue = new ListItemEditor.Views.AddViewRequest();
            inValue.Body = new ListItemEditor.Views.AddViewRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.viewName = viewName;
            inValue.Body.viewFields = viewFields;
            inValue.Body.query = query;
            inValue.Body.rowLimit = rowLimit;
            inValue.Body.type = type;
            inValue.Body.makeViewDefault = makeViewDefault;
            ListItemEditor.Views.AddViewResponse retVal = ((ListItemEditor.Views.ViewsSoap)(this)).AddView(inValue);
            return retVal.Body.AddViewResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Views.GetViewCollectionResponse ListItemEditor.Views.ViewsSoap.GetViewCollection(ListItemEditor.Views.GetViewCollectionRequest request) {
            return base.Channel.GetViewCollection(request);
        }
        
        public System.Xml.XmlElement GetViewCollection(string listName) {
            ListItemEditor.Views.GetViewCollectionRequest inValue = new ListItemEditor.Views.GetViewCollectionRequest();
            inValue.Body = new ListItemEditor.Views.GetViewCollectionRequestBody();
            inValue.Body.listName = listName;
            ListItemEditor.Views.GetViewCollectionResponse retVal = ((ListItemEditor.Views.ViewsSoap)(this)).GetViewCollection(inValue);
            return retVal.Body.GetViewCollectionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Views.UpdateViewResponse ListItemEditor.Views.ViewsSoap.UpdateView(ListItemEditor.Views.UpdateViewRequest request) {
            return base.Channel.UpdateView(request);
        }
        
        public System.Xml.XmlElement UpdateView(string listName, string viewName, System.Xml.XmlElement viewProperties, System.Xml.XmlElement query, System.Xml.XmlElement viewFields, System.Xml.XmlElement aggregations, System.Xml.XmlElement formats, System.Xml.XmlElement rowLimit) {
            ListItemEditor.Views.UpdateViewRequest inValue = new ListItemEditor.Views.UpdateViewRequest();
            inValue.Body = new ListItemEditor.Views.UpdateViewRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.viewName = viewName;
            inValue.Body.viewProperties = viewProperties;
            inValue.Body.query = query;
            inValue.Body.viewFields = viewFields;
            inValue.Body.aggregations = aggregations;
            inValue.Body.formats = formats;
            inValue.Body.rowLimit = rowLimit;
            ListItemEditor.Views.UpdateViewResponse retVal = ((ListItemEditor.Views.ViewsSoap)(this)).UpdateView(inValue);
            return retVal.Body.UpdateViewResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Views.UpdateViewHtmlResponse ListItemEditor.Views.ViewsSoap.UpdateViewHtml(ListItemEditor.Views.UpdateViewHtmlRequest request) {
            return base.Channel.UpdateViewHtml(request);
        }
        
        public System.Xml.XmlElement UpdateViewHtml(string listName, string viewName, System.Xml.XmlElement viewProperties, System.Xml.XmlElement toolbar, System.Xml.XmlElement viewHeader, System.Xml.XmlElement viewBody, System.Xml.XmlElement viewFooter, System.Xml.XmlElement viewEmpty, System.Xml.XmlElement rowLimitExceeded, System.Xml.XmlElement query, System.Xml.XmlElement viewFields, System.Xml.XmlElement aggregations, System.Xml.XmlElement formats, System.Xml.XmlElement rowLimit) {
            ListItemEditor.Views.UpdateViewHtmlRequest inValue = new ListItemEditor.Views.UpdateViewHtmlRequest();
            inValue.Body = new ListItemEditor.Views.UpdateViewHtmlRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.viewName = viewName;
            inValue.Body.viewProperties = viewProperties;
            inValue.Body.toolbar = toolbar;
            inValue.Body.viewHeader = viewHeader;
            inValue.Body.viewBody = viewBody;
            inValue.Body.viewFooter = viewFooter;
            inValue.Body.viewEmpty = viewEmpty;
            inValue.Body.rowLimitExceeded = rowLimitExceeded;
            inValue.Body.query = query;
            inValue.Body.viewFields = viewFields;
            inValue.Body.aggregations = aggregations;
            inValue.Body.formats = formats;
            inValue.Body.rowLimit = rowLimit;
            ListItemEditor.Views.UpdateViewHtmlResponse retVal = ((ListItemEditor.Views.ViewsSoap)(this)).UpdateViewHtml(inValue);
            return retVal.Body.UpdateViewHtmlResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Views.UpdateViewHtml2Response ListItemEditor.Views.ViewsSoap.UpdateViewHtml2(ListItemEditor.Views.UpdateViewHtml2Request request) {
            return base.Channel.UpdateViewHtml2(request);
        }
        
        public System.Xml.XmlElement UpdateViewHtml2(string listName, string viewName, System.Xml.XmlElement viewProperties, System.Xml.XmlElement toolbar, System.Xml.XmlElement viewHeader, System.Xml.XmlElement viewBody, System.Xml.XmlElement viewFooter, System.Xml.XmlElement viewEmpty, System.Xml.XmlElement rowLimitExceeded, System.Xml.XmlElement query, System.Xml.XmlElement viewFields, System.Xml.XmlElement aggregations, System.Xml.XmlElement formats, System.Xml.XmlElement rowLimit, string openApplicationExtension) {
            ListItemEditor.Views.UpdateViewHtml2Request inValue = new ListItemEditor.Views.UpdateViewHtml2Request();
            inValue.Body = new ListItemEditor.Views.UpdateViewHtml2RequestBody();
            inValue.Body.listName = listName;
            inValue.Body.viewName = viewName;
            inValue.Body.viewProperties = viewProperties;
            inValue.Body.toolbar = toolbar;
            inValue.Body.viewHeader = viewHeader;
            inValue.Body.viewBody = viewBody;
            inValue.Body.viewFooter = viewFooter;
            inValue.Body.viewEmpty = viewEmpty;
            inValue.Body.rowLimitExceeded = rowLimitExceeded;
            inValue.Body.query = query;
            inValue.Body.viewFields = viewFields;
            inValue.Body.aggregations = aggregations;
            inValue.Body.formats = formats;
            inValue.Body.rowLimit = rowLimit;
            inValue.Body.openApplicationExtension = openApplicationExtension;
            ListItemEditor.Views.UpdateViewHtml2Response retVal = ((ListItemEditor.Views.ViewsSoap)(this)).UpdateViewHtml2(inValue);
            return retVal.Body.UpdateViewHtml2Result;
        }
    }
}

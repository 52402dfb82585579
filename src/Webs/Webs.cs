namespace ListItemEditor.Webs {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using global::System.Xml;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class RevertFileContentStreamRequestBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string fileUrl;
        
        /// <remarks/>
        public RevertFileContentStreamRequestBody() {
        }
        
        /// <remarks/>
        public RevertFileContentStreamRequestBody(string fileUrl) {
            this.fileUrl = fileUrl;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RevertFileContentStreamResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RevertFileContentStreamResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public ListItemEditor.Webs.RevertFileContentStreamResponseBody Body;
        
        /// <remarks/>
        public RevertFileContentStreamResponse() {
        }
        
        /// <remarks/>
        public RevertFileContentStreamResponse(ListItemEditor.Webs.RevertFileContentStreamResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class RevertFileContentStreamResponseBody {
        
        /// <remarks/>
        public RevertFileContentStreamResponseBody() {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CustomizeCssRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CustomizeCss", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public ListItemEditor.Webs.CustomizeCssRequestBody Body;
        
        /// <remarks/>
        public CustomizeCssRequest() {
        }
        
        /// <remarks/>
        public CustomizeCssRequest(ListItemEditor.Webs.CustomizeCssRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class CustomizeCssRequestBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string cssFile;
        
        /// <remarks/>
        public CustomizeCssRequestBody() {
        }
        
        /// <remarks/>
        public CustomizeCssRequestBody(string cssFile) {
            this.cssFile = cssFile;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CustomizeCssResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CustomizeCssResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public ListItemEditor.Webs.CustomizeCssResponseBody Body;
        
        /// <remarks/>
        public CustomizeCssResponse() {
        }
        
        /// <remarks/>
        public CustomizeCssResponse(ListItemEditor.Webs.CustomizeCssResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class CustomizeCssResponseBody {
        
        /// <remarks/>
        public CustomizeCssResponseBody() {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RevertCssRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RevertCss", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public ListItemEditor.Webs.RevertCssRequestBody Body;
        
        /// <remarks/>
        public RevertCssRequest() {
        }
        
        /// <remarks/>
        public RevertCssRequest(ListItemEditor.Webs.RevertCssRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class RevertCssRequestBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string cssFile;
        
        /// <remarks/>
        public RevertCssRequestBody() {
        }
        
        /// <remarks/>
        public RevertCssRequestBody(string cssFile) {
            this.cssFile = cssFile;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RevertCssResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RevertCssResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public ListItemEditor.Webs.RevertCssResponseBody Body;
        
        /// <remarks/>
        public RevertCssResponse() {
        }
        
        /// <remarks/>
        public RevertCssResponse(ListItemEditor.Webs.RevertCssResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class RevertCssResponseBody {
        
        /// <remarks/>
        public RevertCssResponseBody() {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetActivatedFeaturesRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetActivatedFeatures", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public ListItemEditor.Webs.GetActivatedFeaturesRequestBody Body;
        
        /// <remarks/>
        public GetActivatedFeaturesRequest() {
        }
        
        /// <remarks/>
        public GetActivatedFeaturesRequest(ListItemEditor.Webs.GetActivatedFeaturesRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class GetActivatedFeaturesRequestBody {
        
        /// <remarks/>
        public GetActivatedFeaturesRequestBody() {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetActivatedFeaturesResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetActivatedFeaturesResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public ListItemEditor.Webs.GetActivatedFeaturesResponseBody Body;
        
        /// <remarks/>
        public GetActivatedFeaturesResponse() {
        }
        
        /// <remarks/>
        public GetActivatedFeaturesResponse(ListItemEditor.Webs.GetActivatedFeaturesResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetActivatedFeaturesResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetActivatedFeaturesResult;
        
        /// <remarks/>
        public GetActivatedFeaturesResponseBody() {
        }
        
        /// <remarks/>
        public GetActivatedFeaturesResponseBody(string GetActivatedFeaturesResult) {
            this.GetActivatedFeaturesResult = GetActivatedFeaturesResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class WebsSoapClient : System.ServiceModel.ClientBase<ListItemEditor.Webs.WebsSoap>, ListItemEditor.Webs.WebsSoap {
        
        /// <remarks/>
        public WebsSoapClient() {
        }
        
        /// <remarks/>
        public WebsSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public WebsSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public WebsSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public WebsSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Webs.GetWebCollectionResponse ListItemEditor.Webs.WebsSoap.GetWebCollection(ListItemEditor.Webs.GetWebCollectionRequest request) {
            return base.Channel.GetWebCollection(request);
        }
        
        /// <remarks/>
        public System.Xml.XmlElement GetWebCollection() {
            ListItemEditor.Webs.GetWebCollectionRequest inValue = new ListItemEditor.Webs.GetWebCollectionRequest();
            inValue.Body = new ListItemEditor.Webs.GetWebCollectionRequestBody();
            ListItemEditor.Webs.GetWebCollectionResponse retVal = ((ListItemEditor.Webs.WebsSoap)(this)).GetWebCollection(inValue);
            return retVal.Body.GetWebCollectionResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Webs.GetWebResponse ListItemEditor.Webs.WebsSoap.GetWeb(ListItemEditor.Webs.GetWebRequest request) {
            return base.Channel.GetWeb(request);
        }
        
        /// <remarks/>
        public System.Xml.XmlElement GetWeb(string webUrl) {
            ListItemEditor.Webs.GetWebRequest inValue = new ListItemEditor.Webs.GetWebRequest();
            inValue.Body = new ListItemEditor.Webs.GetWebRequestBody();
            inValue.Body.webUrl = webUrl;
            ListItemEditor.Webs.GetWebResponse retVal = ((ListItemEditor.Webs.WebsSoap)(this)).GetWeb(inValue);
            return retVal.Body.GetWebResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Webs.GetListTemplatesResponse ListItemEditor.Webs.WebsSoap.GetListTemplates(ListItemEditor.Webs.GetListTemplatesRequest request) {
            return base.Channel.GetListTemplates(request);
        }
        
        /// <remarks/>
        public System.Xml.XmlElement GetListTemplates() {
            ListItemEditor.Webs.GetListTemplatesRequest inValue = new ListItemEditor.Webs.GetListTemplatesRequest();
            inValue.Body = new ListItemEditor.Webs.GetListTemplatesRequestBody();
            ListItemEditor.Webs.GetListTemplatesResponse retVal = ((ListItemEditor.Webs.WebsSoap)(this)).GetListTemplates(inValue);
            return retVal.Body.GetListTemplatesResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Webs.GetAllSubWebCollectionResponse ListItemEditor.Webs.WebsSoap.GetAllSubWebCollection(ListItemEditor.Webs.GetAllSubWebCollectionRequest request) {
            return base.Channel.GetAllSubWebCollection(request);
        }
        
        /// <remarks/>
        public System.Xml.XmlElement GetAllSubWebCollection() {
            ListItemEditor.Webs.GetAllSubWebCollectionRequest inValue = new ListItemEditor.Webs.GetAllSubWebCollectionRequest();
            inValue.Body = new ListItemEditor.Webs.GetAllSubWebCollectionRequestBody();
            ListItemEditor.Webs.GetAllSubWebCollectionResponse retVal = ((ListItemEditor.Webs.WebsSoap)(this)).GetAllSubWebCollection(inValue);
            return retVal.Body.GetAllSubWebCollectionResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Webs.WebUrlFromPageUrlResponse ListItemEditor.Webs.WebsSoap.WebUrlFromPageUrl(ListItemEditor.Webs.WebUrlFromPageUrlRequest request) {
            return base.Channel.WebUrlFromPageUrl(request);
        }
        
        /// <remarks/>
        public string WebUrlFromPageUrl(string pageUrl) {
            ListItemEditor.Webs.WebUrlFromPageUrlRequest inValue = new ListItemEditor.Webs.WebUrlFromPageUrlRequest();
            inValue.Body = new ListItemEditor.Webs.WebUrlFromPageUrlRequestBody();
            inValue.Body.pageUrl = pageUrl;
            ListItemEditor.Webs.WebUrlFromPageUrlResponse retVal = ((ListItemEditor.Webs.WebsSoap)(this)).WebUrlFromPageUrl(inValue);
            return retVal.Body.WebUrlFromPageUrlResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Webs.GetContentTypesResponse ListItemEditor.Webs.WebsSoap.GetContentTypes(ListItemEditor.Webs.GetContentTypesRequest request) {
            return base.Channel.GetContentTypes(request);
        }
        
        /// <remarks/>
        public System.Xml.XmlElement GetContentTypes() {
            ListItemEditor.Webs.GetContentTypesRequest inValue = new ListItemEditor.Webs.GetContentTypesRequest();
            inValue.Body = new ListItemEditor.Webs.GetContentTypesRequestBody();
            ListItemEditor.Webs.GetContentTypesResponse retVal = ((ListItemEditor.Webs.WebsSoap)(this)).GetContentTypes(inValue);
            return retVal.Body.GetContentTypesResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Webs.GetContentTypeResponse ListItemEditor.Webs.WebsSoap.GetContentType(ListItemEditor.Webs.GetContentTypeRequest request) {
            return base.Channel.GetContentType(request);
        }
        
        /// <remarks/>
        public System.Xml.XmlElement GetContentType(string contentTypeId) {
            ListItemEditor.Webs.GetContentTypeRequest inValue = new ListItemEditor.Webs.GetContentTypeRequest();
            inValue.Body = new ListItemEditor.Webs.GetContentTypeRequestBody();
            inValue.Body.contentTypeId = contentTypeId;
            ListItemEditor.Webs.GetContentTypeResponse retVal = ((ListItemEditor.Webs.WebsSoap)(this)).GetContentType(inValue);
            return retVal.Body.GetContentTypeResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Webs.CreateContentTypeResponse ListItemEditor.Webs.WebsSoap.CreateContentType(ListItemEditor.Webs.CreateContentTypeRequest request) {
            return base.Channel.CreateContentType(request);
        }
        
        /// <remarks/>
        public string CreateContentType(string displayName, string parentType, System.Xml.XmlElement newFields, System.Xml.XmlElement contentTypeProperties) {
            ListItemEditor.Webs.CreateContentTypeRequest inValue = new ListItemEditor.Webs.CreateContentTypeRequest();
            inValue.Body = new ListItemEditor.Webs.CreateContentTypeRequestBody();
            inValue.Body.displayName = displayName;
            inValue.Body.parentType = parentType;
            inValue.Body.newFields = newFields;
            inValue.Body.contentTypeProperties = contentTypeProperties;
            ListItemEditor.Webs.CreateContentTypeResponse retVal = ((ListItemEditor.Webs.WebsSoap)(this)).CreateContentType(inValue);
            return retVal.Body.CreateContentTypeResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Webs.UpdateContentTypeResponse ListItemEditor.Webs.WebsSoap.UpdateContentType(ListItemEditor.Webs.UpdateContentTypeRequest request) {
            return base.Channel.UpdateContentType(request);
        }
        
        /// <remarks/>
        public System.Xml.XmlElement UpdateContentType(string contentTypeId, System.Xml.XmlElement contentTypeProperties, System.Xml.XmlElement newFields, System.Xml.XmlElement updateFields, System.Xml.XmlElement deleteFields) {
            ListItemEditor.Webs.UpdateContentTypeRequest inValue = new ListItemEditor.Webs.UpdateContentTypeRequest();
            inValue.Body = new ListItemEditor.Webs.UpdateContentTypeRequestBody();
            inValue.Body.contentTypeId = contentTypeId;
            inValue.Body.contentTypeProperties = contentTypeProperties;
            inValue.Body.newFields = newFields;
            inValue.Body.updateFields = updateFields;
            inValue.Body.deleteFields = deleteFields;
            ListItemEditor.Webs.UpdateContentTypeResponse retVal = ((ListItemEditor.Webs.WebsSoap)(this)).UpdateContentType(inValue);
            return retVal.Body.UpdateContentTypeResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Webs.DeleteContentTypeResponse ListItemEditor.Webs.WebsSoap.DeleteContentType(ListItemEditor.Webs.DeleteContentTypeRequest request) {
            return base.Channel.DeleteContentType(request);
        }
        
        /// <remarks/>
        public System.Xml.XmlElement DeleteContentType(string contentTypeId) {
            ListItemEditor.Webs.DeleteContentTypeRequest inValue = new ListItemEditor.Webs.DeleteContentTypeRequest();
            inValue.Body = new ListItemEditor.Webs.DeleteContentTypeRequestBody();
            inValue.Body.contentTypeId = contentTypeId;
            ListItemEditor.Webs.DeleteContentTypeResponse retVal = ((ListItemEditor.Webs.WebsSoap)(this)).DeleteContentType(inValue);
            return retVal.Body.DeleteContentTypeResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Webs.UpdateContentTypeXmlDocumentResponse ListItemEditor.Webs.WebsSoap.UpdateContentTypeXmlDocument(ListItemEditor.Webs.UpdateContentTypeXmlDocumentRequest request) {
            return base.Channel.UpdateContentTypeXmlDocument(request);
        }
        
        /// <remarks/>
        public System.Xml.XmlElement UpdateContentTypeXmlDocument(string contentTypeId, System.Xml.XmlElement newDocument) {
            ListItemEditor.Webs.UpdateContentTypeXmlDocumentRequest inValue = new ListItemEditor.Webs.UpdateContentTypeXmlDocumentRequest();
            inValue.Body = new ListItemEditor.Webs.UpdateContentTypeXmlDocumentRequestBody();
            inValue.Body.contentTypeId = contentTypeId;
            inValue.Body.newDocument = newDocument;
            ListItemEditor.Webs.UpdateContentTypeXmlDocumentResponse retVal = ((ListItemEditor.Webs.WebsSoap)(this)).UpdateContentTypeXmlDocument(inValue);
            return retVal.Body.UpdateContentTypeXmlDocumentResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Webs.RemoveContentTypeXmlDocumentResponse ListItemEditor.Webs.WebsSoap.RemoveContentTypeXmlDocument(ListItemEditor.Webs.RemoveContentTypeXmlDocumentRequest request) {
            return base.Channel.RemoveContentTypeXmlDocument(request);
        }
        
        /// <remarks/>
        public System.Xml.XmlElement RemoveContentTypeXmlDocument(string contentTypeId, string documentUri) {
            ListItemEditor.Webs.RemoveContentTypeXmlDocumentRequest inValue = new ListItemEditor.Webs.RemoveContentTypeXmlDocumentRequest();
            inValue.Body = new ListItemEditor.Webs.RemoveContentTypeXmlDocumentRequestBody();
            inValue.Body.contentTypeId = contentTypeId;
            inValue.Body.documentUri = documentUri;
            ListItemEditor.Webs.RemoveContentTypeXmlDocumentResponse retVal = ((ListItemEditor.Webs.WebsSoap)(this)).RemoveContentTypeXmlDocument(inValue);
            return retVal.Body.RemoveContentTypeXmlDocumentResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Webs.GetColumnsResponse ListItemEditor.Webs.WebsSoap.GetColumns(ListItemEditor.Webs.GetColumnsRequest request) {
            return base.Channel.GetColumns(request);
        }
        
        /// <remarks/>
        public System.Xml.XmlElement GetColumns() {
            ListItemEditor.Webs.GetColumnsRequest inValue = new ListItemEditor.Webs.GetColumnsRequest();
            inValue.Body = new ListItemEditor.Webs.GetColumnsRequestBody();
            ListItemEditor.Webs.GetColumnsResponse retVal = ((ListItemEditor.Webs.WebsSoap)(this)).GetColumns(inValue);
            return retVal.Body.GetColumnsResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Webs.UpdateColumnsResponse ListItemEditor.Webs.WebsSoap.UpdateColumns(ListItemEditor.Webs.UpdateColumnsRequest request) {
            return base.Channel.UpdateColumns(request);
        }
        
        /// <remarks/>
        public System.Xml.XmlElement UpdateColumns(System.Xml.XmlElement newFields, System.Xml.XmlElement updateFields, System.Xml.XmlElement deleteFields) {
            ListItemEditor.Webs.UpdateColumnsRequest inValue = new ListItemEditor.Webs.UpdateColumnsRequest();
            inValue.Body = new ListItemEditor.Webs.UpdateColumnsRequestBody();
            inValue.Body.newFields = newFields;
            inValue.Body.updateFields = updateFields;
            inValue.Body.deleteFields = deleteFields;
            ListItemEditor.Webs.UpdateColumnsResponse retVal = ((ListItemEditor.Webs.WebsSoap)(this)).UpdateColumns(inValue);
            return retVal.Body.UpdateColumnsResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Webs.GetCustomizedPageStatusResponse ListItemEditor.Webs.WebsSoap.GetCustomizedPageStatus(ListItemEditor.Webs.GetCustomizedPageStatusRequest request) {
            return base.Channel.GetCustomizedPageStatus(request);
        }
        
        /// <remarks/>
        public ListItemEditor.Webs.CustomizedPageStatus GetCustomizedPageStatus(string fileUrl) {
            ListItemEditor.Webs.GetCustomizedPageStatusRequest inValue = new ListItemEditor.Webs.GetCustomizedPageStatusRequest();
            inValue.Body = new ListItemEditor.Webs.GetCustomizedPageStatusRequestBody();
            inValue.Body.fileUrl = fileUrl;
            ListItemEditor.Webs.GetCustomizedPageStatusResponse retVal = ((ListItemEditor.Webs.WebsSoap)(this)).GetCustomizedPageStatus(inValue);
            return retVal.Body.GetCustomizedPageStatusResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Webs.RevertFileContentStreamResponse ListItemEditor.Webs.WebsSoap.RevertFileContentStream(ListItemEditor.Webs.RevertFileContentStreamRequest request) {
            return base.Channel.RevertFileContentStream(request);
        }
        
        /// <remarks/>
        public void RevertFileContentStream(string fileUrl) {
            ListItemEditor.Webs.RevertFileContentStreamRequest inValue = new ListItemEditor.Webs.RevertFileContentStreamRequest();
            inValue.Body = new ListItemEditor.Webs.RevertFileContentStreamRequestBody();
            inValue.Body.fileUrl = fileUrl;
            ListItemEditor.Webs.RevertFileContentStreamResponse retVal = ((ListItemEditor.Webs.WebsSoap)(this)).RevertFileContentStream(inValue);
        }
        
        /// <remarks/>
        public void RevertAllFileContentStreams() {
            base.Channel.RevertAllFileContentStreams();
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Webs.CustomizeCssResponse ListItemEditor.Webs.WebsSoap.CustomizeCss(ListItemEditor.Webs.CustomizeCssRequest request) {
            return base.Channel.CustomizeCss(request);
        }
        
        /// <remarks/>
        public void CustomizeCss(string cssFile) {
            ListItemEditor.Webs.CustomizeCssRequest inValue = new ListItemEditor.Webs.CustomizeCssRequest();
            inValue.Body = new ListItemEditor.Webs.CustomizeCssRequestBody();
            inValue.Body.cssFile = cssFile;
            ListItemEditor.Webs.CustomizeCssResponse retVal = ((ListItemEditor.Webs.WebsSoap)(this)).CustomizeCss(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Webs.RevertCssResponse ListItemEditor.Webs.WebsSoap.RevertCss(ListItemEditor.Webs.RevertCssRequest request) {
            return base.Channel.RevertCss(request);
        }
        
        /// <remarks/>
        public void RevertCss(string cssFile) {
            ListItemEditor.Webs.RevertCssRequest inValue = new ListItemEditor.Webs.RevertCssRequest();
            inValue.Body = new ListItemEditor.Webs.RevertCssRequestBody();
            inValue.Body.cssFile = cssFile;
            ListItemEditor.Webs.RevertCssResponse retVal = ((ListItemEditor.Webs.WebsSoap)(this)).RevertCss(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Webs.GetActivatedFeaturesResponse ListItemEditor.Webs.WebsSoap.GetActivatedFeatures(ListItemEditor.Webs.GetActivatedFeaturesRequest request) {
            return base.Channel.GetActivatedFeatures(request);
        }
        
        /// <remarks/>
        public string GetActivatedFeatures() {
            ListItemEditor.Webs.GetActivatedFeaturesRequest inValue = new ListItemEditor.Webs.GetActivatedFeaturesRequest();
            inValue.Body = new ListItemEditor.Webs.GetActivatedFeaturesRequestBody();
            ListItemEditor.Webs.GetActivatedFeaturesResponse retVal = ((ListItemEditor.Webs.WebsSoap)(this)).GetActivatedFeatures(inValue);
            return retVal.Body.GetActivatedFeaturesResult;
        }
    }
}

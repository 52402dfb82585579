namespace ListItemEditor.Lists {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class DeleteContentTypeXmlDocumentResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement DeleteContentTypeXmlDocumentResult;
        
        public DeleteContentTypeXmlDocumentResponseBody() {
        }
        
        public DeleteContentTypeXmlDocumentResponseBody(System.Xml.XmlElement DeleteContentTypeXmlDocumentResult) {
            this.DeleteContentTypeXmlDocumentResult = DeleteContentTypeXmlDocumentResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ApplyContentTypeToListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ApplyContentTypeToList", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public ListItemEditor.Lists.ApplyContentTypeToListRequestBody Body;
        
        public ApplyContentTypeToListRequest() {
        }
        
        public ApplyContentTypeToListRequest(ListItemEditor.Lists.ApplyContentTypeToListRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ApplyContentTypeToListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ApplyContentTypeToListResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public ListItemEditor.Lists.ApplyContentTypeToListResponseBody Body;
        
        public ApplyContentTypeToListResponse() {
        }
        
        public ApplyContentTypeToListResponse(ListItemEditor.Lists.ApplyContentTypeToListResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class ApplyContentTypeToListResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement ApplyContentTypeToListResult;
        
        public ApplyContentTypeToListResponseBody() {
        }
        
        public ApplyContentTypeToListResponseBody(System.Xml.XmlElement ApplyContentTypeToListResult) {
            this.ApplyContentTypeToListResult = ApplyContentTypeToListResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ListsSoapClient : System.ServiceModel.ClientBase<ListItemEditor.Lists.ListsSoap>, ListItemEditor.Lists.ListsSoap {
        
        public ListsSoapClient() {
        }
        
        public ListsSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ListsSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ListsSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ListsSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.GetListResponse ListItemEditor.Lists.ListsSoap.GetList(ListItemEditor.Lists.GetListRequest request) {
            return base.Channel.GetList(request);
        }
        
        public System.Xml.XmlElement GetList(string listName) {
            ListItemEditor.Lists.GetListRequest inValue = new ListItemEditor.Lists.GetListRequest();
            inValue.Body = new ListItemEditor.Lists.GetListRequestBody();
            inValue.Body.listName = listName;
            ListItemEditor.Lists.GetListResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).GetList(inValue);
            return retVal.Body.GetListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.GetListAndViewResponse ListItemEditor.Lists.ListsSoap.GetListAndView(ListItemEditor.Lists.GetListAndViewRequest request) {
            return base.Channel.GetListAndView(request);
        }
        
        public System.Xml.XmlElement GetListAndView(string listName, string viewName) {
            ListItemEditor.Lists.GetListAndViewRequest inValue = new ListItemEditor.Lists.GetListAndViewRequest();
            inValue.Body = new ListItemEditor.Lists.GetListAndViewRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.viewName = viewName;
            ListItemEditor.Lists.GetListAndViewResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).GetListAndView(inValue);
            return retVal.Body.GetListAndViewResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.DeleteListResponse ListItemEditor.Lists.ListsSoap.DeleteList(ListItemEditor.Lists.DeleteListRequest request) {
            return base.Channel.DeleteList(request);
        }
        
        public void DeleteList(string listName) {
            ListItemEditor.Lists.DeleteListRequest inValue = new ListItemEditor.Lists.DeleteListRequest();
            inValue.Body = new ListItemEditor.Lists.DeleteListRequestBody();
            inValue.Body.listName = listName;
            ListItemEditor.Lists.DeleteListResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).DeleteList(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.AddListResponse ListItemEditor.Lists.ListsSoap.AddList(ListItemEditor.Lists.AddListRequest request) {
            return base.Channel.AddList(request);
        }
        
        public System.Xml.XmlElement AddList(string listName, string description, int templateID) {
            ListItemEditor.Lists.AddListRequest inValue = new ListItemEditor.Lists.AddListRequest();
            inValue.Body = new ListItemEditor.Lists.AddListRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.description = description;
            inValue.Body.templateID = templateID;
            ListItemEditor.Lists.AddListResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).AddList(inValue);
            return retVal.Body.AddListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.AddListFromFeatureResponse ListItemEditor.Lists.ListsSoap.AddListFromFeature(ListItemEditor.Lists.AddListFromFeatureRequest request) {
            return base.Channel.AddListFromFeature(request);
        }
        
        public System.Xml.XmlElement AddListFromFeature(string listName, string description, System.Guid featureID, int templateID) {
            ListItemEditor.Lists.AddListFromFeatureRequest inValue = new ListItemEditor.Lists.AddListFromFeatureRequest();
            inValue.Body = new ListItemEditor.Lists.AddListFromFeatureRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.description = description;
            inValue.Body.featureID = featureID;
            inValue.Body.templateID = templateID;
            ListItemEditor.Lists.AddListFromFeatureResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).AddListFromFeature(inValue);
            return retVal.Body.AddListFromFeatureResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.UpdateListResponse ListItemEditor.Lists.ListsSoap.UpdateList(ListItemEditor.Lists.UpdateListRequest request) {
            return base.Channel.UpdateList(request);
        }
        
        public System.Xml.XmlElement UpdateList(string listName, System.Xml.XmlElement listProperties, System.Xml.XmlElement newFields, System.Xml.XmlElement updateFields, System.Xml.XmlElement deleteFields, string listVersion) {
            ListItemEditor.Lists.UpdateListRequest inValue = new ListItemEditor.Lists.UpdateListRequest();
            inValue.Body = new ListItemEditor.Lists.UpdateListRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.listProperties = listProperties;
            inValue.Body.newFields = newFields;
            inValue.Body.updateFields = updateFields;
            inValue.Body.deleteFields = deleteFields;
            inValue.Body.listVersion = listVersion;
            ListItemEditor.Lists.UpdateListResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).UpdateList(inValue);
            return retVal.Body.UpdateListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.GetListCollectionResponse ListItemEditor.Lists.ListsSoap.GetListCollection(ListItemEditor.Lists.GetListCollectionRequest request) {
            return base.Channel.GetListCollection(request);
        }
        
        public System.Xml.XmlElement GetListCollection() {
            ListItemEditor.Lists.GetListCollectionRequest inValue = new ListItemEditor.Lists.GetListCollectionRequest();
            inValue.Body = new ListItemEditor.Lists.GetListCollectionRequestBody();
            ListItemEditor.Lists.GetListCollectionResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).GetListCollection(inValue);
            return retVal.Body.GetListCollectionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.GetListItemsResponse ListItemEditor.Lists.ListsSoap.GetListItems(ListItemEditor.Lists.GetListItemsRequest request) {
            return base.Channel.GetListItems(request);
        }
        
        public System.Xml.XmlElement GetListItems(string listName, string viewName, System.Xml.XmlElement query, System.Xml.XmlElement viewFields, string rowLimit, System.Xml.XmlElement queryOptions, string webID) {
            ListItemEditor.Lists.GetListItemsRequest inValue = new ListItemEditor.Lists.GetListItemsRequest();
            inValue.Body = new ListItemEditor.Lists.GetListItemsRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.viewName = viewName;
            inValue.Body.query = query;
            inValue.Body.viewFields = viewFields;
            inValue.Body.rowLimit = rowLimit;
            inValue.Body.queryOptions = queryOptions;
            inValue.Body.webID = webID;
            ListItemEditor.Lists.GetListItemsResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).GetListItems(inValue);
            return retVal.Body.GetListItemsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.GetListItemChangesResponse ListItemEditor.Lists.ListsSoap.GetListItemChanges(ListItemEditor.Lists.GetListItemChangesRequest request) {
            return base.Channel.GetListItemChanges(request);
        }
        
        public System.Xml.XmlElement GetListItemChanges(string listName, System.Xml.XmlElement viewFields, string since, System.Xml.XmlElement contains) {
            ListItemEditor.Lists.GetListItemChangesRequest inValue = new ListItemEditor.Lists.GetListItemChangesRequest();
            inValue.Body = new ListItemEditor.Lists.GetListItemChangesRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.viewFields = viewFields;
            inValue.Body.since = since;
            inValue.Body.contains = contains;
            ListItemEditor.Lists.GetListItemChangesResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).GetListItemChanges(inValue);
            return retVal.Body.GetListItemChangesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.GetListItemChangesSinceTokenResponse ListItemEditor.Lists.ListsSoap.GetListItemChangesSinceToken(ListItemEditor.Lists.GetListItemChangesSinceTokenRequest request) {
            return base.Channel.GetListItemChangesSinceToken(request);
        }
        
        public System.Xml.XmlElement GetListItemChangesSinceToken(string listName, string viewName, System.Xml.XmlElement query, System.Xml.XmlElement viewFields, string rowLimit, System.Xml.XmlElement queryOptions, string changeToken, System.Xml.XmlElement contains) {
            ListItemEditor.Lists.GetListItemChangesSinceTokenRequest inValue = new ListItemEditor.Lists.GetListItemChangesSinceTokenRequest();
            inValue.Body = new ListItemEditor.Lists.GetListItemChangesSinceTokenRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.viewName = viewName;
            inValue.Body.query = query;
            inValue.Body.viewFields = viewFields;
            inValue.Body.rowLimit = rowLimit;
            inValue.Body.queryOptions = queryOptions;
            inValue.Body.changeToken = changeToken;
            inValue.Body.contains = contains;
            ListItemEditor.Lists.GetListItemChangesSinceTokenResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).GetListItemChangesSinceToken(inValue);
            return retVal.Body.GetListItemChangesSinceTokenResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.UpdateListItemsResponse ListItemEditor.Lists.ListsSoap.UpdateListItems(ListItemEditor.Lists.UpdateListItemsRequest request) {
            return base.Channel.UpdateListItems(request);
        }
        
        public System.Xml.XmlElement UpdateListItems(string listName, System.Xml.XmlElement updates) {
            ListItemEditor.Lists.UpdateListItemsRequest inValue = new ListItemEditor.Lists.UpdateListItemsRequest();
            inValue.Body = new ListItemEditor.Lists.UpdateListItemsRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.updates = updates;
            ListItemEditor.Lists.UpdateListItemsResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).UpdateListItems(inValue);
            return retVal.Body.UpdateListItemsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.AddDiscussionBoardItemResponse ListItemEditor.Lists.ListsSoap.AddDiscussionBoardItem(ListItemEditor.Lists.AddDiscussionBoardItemRequest request) {
            return base.Channel.AddDiscussionBoardItem(request);
        }
        
        public System.Xml.XmlElement AddDiscussionBoardItem(string listName, byte[] message) {
            ListItemEditor.Lists.AddDiscussionBoardItemRequest inValue = new ListItemEditor.Lists.AddDiscussionBoardItemRequest();
            inValue.Body = new ListItemEditor.Lists.AddDiscussionBoardItemRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.message = message;
            ListItemEditor.Lists.AddDiscussionBoardItemResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).AddDiscussionBoardItem(inValue);
            return retVal.Body.AddDiscussionBoardItemResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.GetVersionCollectionResponse ListItemEditor.Lists.ListsSoap.GetVersionCollection(ListItemEditor.Lists.GetVersionCollectionRequest request) {
            return base.Channel.GetVersionCollection(request);
        }
        
        public System.Xml.XmlElement GetVersionCollection(string strlistID, string strlistItemID, string strFieldName) {
            ListItemEditor.Lists.GetVersionCollectionRequest inValue = new ListItemEditor.Lists.GetVersionCollectionRequest();
            inValue.Body = new ListItemEditor.Lists.GetVersionCollectionRequestBody();
            inValue.Body.strlistID = strlistID;
            inValue.Body.strlistItemID = strlistItemID;
            inValue.Body.strFieldName = strFieldName;
            ListItemEditor.Lists.GetVersionCollectionResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).GetVersionCollection(inValue);
            return retVal.Body.GetVersionCollectionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.AddAttachmentResponse ListItemEditor.Lists.ListsSoap.AddAttachment(ListItemEditor.Lists.AddAttachmentRequest request) {
            return base.Channel.AddAttachment(request);
        }
        
        public string AddAttachment(string listName, string listItemID, string fileName, byte[] attachment) {
            ListItemEditor.Lists.AddAttachmentRequest inValue = new ListItemEditor.Lists.AddAttachmentRequest();
            inValue.Body = new ListItemEditor.Lists.AddAttachmentRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.listItemID = listItemID;
            inValue.Body.fileName = fileName;
            inValue.Body.attachment = attachment;
            ListItemEditor.Lists.AddAttachmentResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).AddAttachment(inValue);
            return retVal.Body.AddAttachmentResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.GetAttachmentCollectionResponse ListItemEditor.Lists.ListsSoap.GetAttachmentCollection(ListItemEditor.Lists.GetAttachmentCollectionRequest request) {
            return base.Channel.GetAttachmentCollection(request);
        }
        
        public System.Xml.XmlElement GetAttachmentCollection(string listName, string listItemID) {
            ListItemEditor.Lists.GetAttachmentCollectionRequest inValue = new ListItemEditor.Lists.GetAttachmentCollectionRequest();
            inValue.Body = new ListItemEditor.Lists.GetAttachmentCollectionRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.listItemID = listItemID;
            ListItemEditor.Lists.GetAttachmentCollectionResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).GetAttachmentCollection(inValue);
            return retVal.Body.GetAttachmentCollectionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.DeleteAttachmentResponse ListItemEditor.Lists.ListsSoap.DeleteAttachment(ListItemEditor.Lists.DeleteAttachmentRequest request) {
            return base.Channel.DeleteAttachment(request);
        }
        
        public void DeleteAttachment(string listName, string listItemID, string url) {
            ListItemEditor.Lists.DeleteAttachmentRequest inValue = new ListItemEditor.Lists.DeleteAttachmentRequest();
            inValue.Body = new ListItemEditor.Lists.DeleteAttachmentRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.listItemID = listItemID;
            inValue.Body.url = url;
            ListItemEditor.Lists.DeleteAttachmentResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).DeleteAttachment(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.CheckOutFileResponse ListItemEditor.Lists.ListsSoap.CheckOutFile(ListItemEditor.Lists.CheckOutFileRequest request) {
            return base.Channel.CheckOutFile(request);
        }
        
        public bool CheckOutFile(string pageUrl, string checkoutToLocal, string lastmodified) {
            ListItemEditor.Lists.CheckOutFileRequest inValue = new ListItemEditor.Lists.CheckOutFileRequest();
            inValue.Body = new ListItemEditor.Lists.CheckOutFileRequestBody();
            inValue.Body.pageUrl = pageUrl;
            inValue.Body.checkoutToLocal = checkoutToLocal;
            inValue.Body.lastmodified = lastmodified;
            ListItemEditor.Lists.CheckOutFileResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).CheckOutFile(inValue);
            return retVal.Body.CheckOutFileResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.UndoCheckOutResponse ListItemEditor.Lists.ListsSoap.UndoCheckOut(ListItemEditor.Lists.UndoCheckOutRequest request) {
            return base.Channel.UndoCheckOut(request);
        }
        
        public bool UndoCheckOut(string pageUrl) {
            ListItemEditor.Lists.UndoCheckOutRequest inValue = new ListItemEditor.Lists.UndoCheckOutRequest();
            inValue.Body = new ListItemEditor.Lists.UndoCheckOutRequestBody();
            inValue.Body.pageUrl = pageUrl;
            ListItemEditor.Lists.UndoCheckOutResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).UndoCheckOut(inValue);
            return retVal.Body.UndoCheckOutResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.CheckInFileResponse ListItemEditor.Lists.ListsSoap.CheckInFile(ListItemEditor.Lists.CheckInFileRequest request) {
            return base.Channel.CheckInFile(request);
        }
        
        public bool CheckInFile(string pageUrl, string comment, string CheckinType) {
            ListItemEditor.Lists.CheckInFileRequest inValue = new ListItemEditor.Lists.CheckInFileRequest();
            inValue.Body = new ListItemEditor.Lists.CheckInFileRequestBody();
            inValue.Body.pageUrl = pageUrl;
            inValue.Body.comment = comment;
            inValue.Body.CheckinType = CheckinType;
            ListItemEditor.Lists.CheckInFileResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).CheckInFile(inValue);
            return retVal.Body.CheckInFileResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.GetListContentTypesResponse ListItemEditor.Lists.ListsSoap.GetListContentTypes(ListItemEditor.Lists.GetListContentTypesRequest request) {
            return base.Channel.GetListContentTypes(request);
        }
        
        public System.Xml.XmlElement GetListContentTypes(string listName, string contentTypeId) {
            ListItemEditor.Lists.GetListContentTypesRequest inValue = new ListItemEditor.Lists.GetListContentTypesRequest();
            inValue.Body = new ListItemEditor.Lists.GetListContentTypesRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.contentTypeId = contentTypeId;
            ListItemEditor.Lists.GetListContentTypesResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).GetListContentTypes(inValue);
            return retVal.Body.GetListContentTypesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.GetListContentTypeResponse ListItemEditor.Lists.ListsSoap.GetListContentType(ListItemEditor.Lists.GetListContentTypeRequest request) {
            return base.Channel.GetListContentType(request);
        }
        
        public System.Xml.XmlElement GetListContentType(string listName, string contentTypeId) {
            ListItemEditor.Lists.GetListContentTypeRequest inValue = new ListItemEditor.Lists.GetListContentTypeRequest();
            inValue.Body = new ListItemEditor.Lists.GetListContentTypeRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.contentTypeId = contentTypeId;
            ListItemEditor.Lists.GetListContentTypeResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).GetListContentType(inValue);
            return retVal.Body.GetListContentTypeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.CreateContentTypeResponse ListItemEditor.Lists.ListsSoap.CreateContentType(ListItemEditor.Lists.CreateContentTypeRequest request) {
            return base.Channel.CreateContentType(request);
        }
        
        public string CreateContentType(string listName, string displayName, string parentType, System.Xml.XmlElement fields, System.Xml.XmlElement contentTypeProperties, string addToView) {
            ListItemEditor.Lists.CreateContentTypeRequest inValue = new ListItemEditor.Lists.CreateContentTypeRequest();
            inValue.Body = new ListItemEditor.Lists.CreateContentTypeRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.displayName = displayName;
            inValue.Body.parentType = parentType;
            inValue.Body.fields = fields;
            inValue.Body.contentTypeProperties = contentTypeProperties;
            inValue.Body.addToView = addToView;
            ListItemEditor.Lists.CreateContentTypeResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).CreateContentType(inValue);
            return retVal.Body.CreateContentTypeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.UpdateContentTypeResponse ListItemEditor.Lists.ListsSoap.UpdateContentType(ListItemEditor.Lists.UpdateContentTypeRequest request) {
            return base.Channel.UpdateContentType(request);
        }
        
        public System.Xml.XmlElement UpdateContentType(string listName, string contentTypeId, System.Xml.XmlElement contentTypeProperties, System.Xml.XmlElement newFields, System.Xml.XmlElement updateFields, System.Xml.XmlElement deleteFields, string addToView) {
            ListItemEditor.Lists.UpdateContentTypeRequest inValue = new ListItemEditor.Lists.UpdateContentTypeRequest();
            inValue.Body = new ListItemEditor.Lists.UpdateContentTypeRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.contentTypeId = contentTypeId;
            inValue.Body.contentTypeProperties = contentTypeProperties;
            inValue.Body.newFields = newFields;
            inValue.Body.updateFields = updateFields;
            inValue.Body.deleteFields = deleteFields;
            inValue.Body.addToView = addToView;
            ListItemEditor.Lists.UpdateContentTypeResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).UpdateContentType(inValue);
            return retVal.Body.UpdateContentTypeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.DeleteContentTypeResponse ListItemEditor.Lists.ListsSoap.DeleteContentType(ListItemEditor.Lists.DeleteContentTypeRequest request) {
            return base.Channel.DeleteContentType(request);
        }
        
        public System.Xml.XmlElement DeleteContentType(string listName, string contentTypeId) {
            ListItemEditor.Lists.DeleteContentTypeRequest inValue = new ListItemEditor.Lists.DeleteContentTypeRequest();
            inValue.Body = new ListItemEditor.Lists.DeleteContentTypeRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.contentTypeId = contentTypeId;
            ListItemEditor.Lists.DeleteContentTypeResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).DeleteContentType(inValue);
            return retVal.Body.DeleteContentTypeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.UpdateContentTypeXmlDocumentResponse ListItemEditor.Lists.ListsSoap.UpdateContentTypeXmlDocument(ListItemEditor.Lists.UpdateContentTypeXmlDocumentRequest request) {
            return base.Channel.UpdateContentTypeXmlDocument(request);
        }
        
        public System.Xml.XmlElement UpdateContentTypeXmlDocument(string listName, string contentTypeId, System.Xml.XmlElement newDocument) {
            ListItemEditor.Lists.UpdateContentTypeXmlDocumentRequest inValue = new ListItemEditor.Lists.UpdateContentTypeXmlDocumentRequest();
            inValue.Body = new ListItemEditor.Lists.UpdateContentTypeXmlDocumentRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.contentTypeId = contentTypeId;
            inValue.Body.newDocument = newDocument;
            ListItemEditor.Lists.UpdateContentTypeXmlDocumentResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).UpdateContentTypeXmlDocument(inValue);
            return retVal.Body.UpdateContentTypeXmlDocumentResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.UpdateContentTypesXmlDocumentResponse ListItemEditor.Lists.ListsSoap.UpdateContentTypesXmlDocument(ListItemEditor.Lists.UpdateContentTypesXmlDocumentRequest request) {
            return base.Channel.UpdateContentTypesXmlDocument(request);
        }
        
        public System.Xml.XmlElement UpdateContentTypesXmlDocument(string listName, System.Xml.XmlElement newDocument) {
            ListItemEditor.Lists.UpdateContentTypesXmlDocumentRequest inValue = new ListItemEditor.Lists.UpdateContentTypesXmlDocumentRequest();
            inValue.Body = new ListItemEditor.Lists.UpdateContentTypesXmlDocumentRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.newDocument = newDocument;
            ListItemEditor.Lists.UpdateContentTypesXmlDocumentResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).UpdateContentTypesXmlDocument(inValue);
            return retVal.Body.UpdateContentTypesXmlDocumentResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.DeleteContentTypeXmlDocumentResponse ListItemEditor.Lists.ListsSoap.DeleteContentTypeXmlDocument(ListItemEditor.Lists.DeleteContentTypeXmlDocumentRequest request) {
            return base.Channel.DeleteContentTypeXmlDocument(request);
        }
        
        public System.Xml.XmlElement DeleteContentTypeXmlDocument(string listName, string contentTypeId, string documentUri) {
            ListItemEditor.Lists.DeleteContentTypeXmlDocumentRequest inValue = new ListItemEditor.Lists.DeleteContentTypeXmlDocumentRequest();
            inValue.Body = new ListItemEditor.Lists.DeleteContentTypeXmlDocumentRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.contentTypeId = contentTypeId;
            inValue.Body.documentUri = documentUri;
            ListItemEditor.Lists.DeleteContentTypeXmlDocumentResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).DeleteContentTypeXmlDocument(inValue);
            return retVal.Body.DeleteContentTypeXmlDocumentResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListItemEditor.Lists.ApplyContentTypeToListResponse ListItemEditor.Lists.ListsSoap.ApplyContentTypeToList(ListItemEditor.Lists.ApplyContentTypeToListRequest request) {
            return base.Channel.ApplyContentTypeToList(request);
        }
        
        public System.Xml.XmlElement ApplyContentTypeToList(string webUrl, string contentTypeId, string listName) {
            ListItemEditor.Lists.ApplyContentTypeToListRequest inValue = new ListItemEditor.Lists.ApplyContentTypeToListRequest();
            inValue.Body = new ListItemEditor.Lists.ApplyContentTypeToListRequestBody();
            inValue.Body.webUrl = webUrl;
            inValue.Body.contentTypeId = contentTypeId;
            inValue.Body.listName = listName;
            ListItemEditor.Lists.ApplyContentTypeToListResponse retVal = ((ListItemEditor.Lists.ListsSoap)(this)).ApplyContentTypeToList(inValue);
            return retVal.Body.ApplyContentTypeToListResult;
        }
    }
}

// The ListsSoap contract and the message classes that ListsSoapClient (Reference.cs) uses and no other file holds.
namespace ListItemEditor.Lists {
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Xml;

    /// <summary>
    /// WCF builds the client channel from this attribute. Messages and metadata use the SharePoint
    /// SOAP namespace. A client endpoint in configuration must name the contract "Lists.ListsSoap",
    /// the ConfigurationName, rather than its CLR name, or the endpoint is not matched to this
    /// interface.
    /// </summary>
    [ServiceContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/", ConfigurationName="Lists.ListsSoap")]
    public interface ListsSoap {
        /// <summary>
        /// Each operation takes one request message-contract object and returns one response
        /// object, so the envelope's shape comes from those classes, not from a parameter list.
        /// Action is sent as the SOAP action and must match the service's action URI exactly.
        /// ReplyAction "*" lets the client accept a reply whatever action it carries.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetList", ReplyAction="*")]
        GetListResponse GetList(GetListRequest request);
        /// <summary>
        /// The request sends listName, then viewName. Because EmitDefaultValue is false, a null
        /// viewName is left out of the message entirely rather than sent as an empty element.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetListAndView", ReplyAction="*")]
        GetListAndViewResponse GetListAndView(GetListAndViewRequest request);
        /// <summary>
        /// Operations that change the server, such as DeleteList, AddList and UpdateList, use the
        /// same request-reply call as the reads. None is marked one-way, so the client waits for
        /// the response message before the call returns.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/DeleteList", ReplyAction="*")]
        DeleteListResponse DeleteList(DeleteListRequest request);
        /// <summary>
        /// AddList and AddListFromFeature both create a list from a name, a description and a
        /// template ID. The feature variant also carries a featureID, placed before templateID.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/AddList", ReplyAction="*")]
        AddListResponse AddList(AddListRequest request);
        /// <summary>
        /// Both the Guid and the int members of this request are always written, in the sequence
        /// set by Order 0 to 3 on the request body's fields.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/AddListFromFeature", ReplyAction="*")]
        AddListFromFeatureResponse AddListFromFeature(AddListFromFeatureRequest request);
        /// <summary>
        /// UpdateList takes list properties and the new, updated and deleted field definitions as
        /// separate XmlElement fragments. Each is omitted when null, so one call can send only the
        /// parts it changes, along with listName and listVersion.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/UpdateList", ReplyAction="*")]
        UpdateListResponse UpdateList(UpdateListRequest request);
        /// <summary>
        /// No arguments are needed: the request body class has no members, so the message holds
        /// only an empty GetListCollection element.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetListCollection", ReplyAction="*")]
        GetListCollectionResponse GetListCollection(GetListCollectionRequest request);
        /// <summary>
        /// The request carries the list name, an optional view name, the query, view fields and
        /// query options as XML, the row limit as text and a web ID. Any member left null is
        /// dropped from the request.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetListItems", ReplyAction="*")]
        GetListItemsResponse GetListItems(GetListItemsRequest request);
        /// <summary>
        /// The request filters by a since value sent as text, along with the view fields and a
        /// contains fragment. The reply's result is raw XML.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetListItemChanges", ReplyAction="*")]
        GetListItemChangesResponse GetListItemChanges(GetListItemChangesRequest request);
        /// <summary>
        /// Unlike GetListItemChanges, this request repeats the GetListItems members and adds a
        /// changeToken string. A contains fragment comes last, at Order 7.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetListItemChangesSinceToken", ReplyAction="*")]
        GetListItemChangesSinceTokenResponse GetListItemChangesSinceToken(GetListItemChangesSinceTokenRequest request);
        /// <summary>
        /// All changes travel in a single updates XmlElement, so one call can carry several
        /// commands. The reply's UpdateListItemsResult is likewise raw XML that the caller must
        /// parse.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/UpdateListItems", ReplyAction="*")]
        UpdateListItemsResponse UpdateListItems(UpdateListItemsRequest request);
        /// <summary>
        /// The message is sent as a byte array, which the data-contract serializer writes as base64
        /// text inside the request element.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/AddDiscussionBoardItem", ReplyAction="*")]
        AddDiscussionBoardItemResponse AddDiscussionBoardItem(AddDiscussionBoardItemRequest request);
        /// <summary>
        /// The request fields are named strlistID, strlistItemID and strFieldName. Because no
        /// DataMember sets a Name, those field names are the XML element names, and renaming a
        /// field changes the message.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetVersionCollection", ReplyAction="*")]
        GetVersionCollectionResponse GetVersionCollection(GetVersionCollectionRequest request);
        /// <summary>
        /// The file content goes as base64 from a byte array. The reply is a plain string rather
        /// than the XmlElement most operations here return.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/AddAttachment", ReplyAction="*")]
        AddAttachmentResponse AddAttachment(AddAttachmentRequest request);
        /// <summary>
        /// The attachment collection is requested by list name and item ID, both strings, and comes
        /// back as an XmlElement.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetAttachmentCollection", ReplyAction="*")]
        GetAttachmentCollectionResponse GetAttachmentCollection(GetAttachmentCollectionRequest request);
        /// <summary>
        /// The reply body class has no members, so nothing inside the DeleteAttachmentResponse
        /// element is read.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/DeleteAttachment", ReplyAction="*")]
        DeleteAttachmentResponse DeleteAttachment(DeleteAttachmentRequest request);
        /// <summary>
        /// CheckOutFile, UndoCheckOut and CheckInFile all name the document by pageUrl. Each reply
        /// is a single bool result read from the response body.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/CheckOutFile", ReplyAction="*")]
        CheckOutFileResponse CheckOutFile(CheckOutFileRequest request);
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/UndoCheckOut", ReplyAction="*")]
        UndoCheckOutResponse UndoCheckOut(UndoCheckOutRequest request);
        /// <summary>
        /// The check-in comment and CheckinType are optional strings and are omitted from the
        /// request when null.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/CheckInFile", ReplyAction="*")]
        CheckInFileResponse CheckInFile(CheckInFileRequest request);
        /// <summary>
        /// The content-type reads pass the list name and the content type ID as strings and return
        /// the definition as an XmlElement.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetListContentTypes", ReplyAction="*")]
        GetListContentTypesResponse GetListContentTypes(GetListContentTypesRequest request);
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetListContentType", ReplyAction="*")]
        GetListContentTypeResponse GetListContentType(GetListContentTypeRequest request);
        /// <summary>
        /// Creating or updating a content type sends its fields and properties as XML fragments.
        /// addToView travels as text.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/CreateContentType", ReplyAction="*")]
        CreateContentTypeResponse CreateContentType(CreateContentTypeRequest request);
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/UpdateContentType", ReplyAction="*")]
        UpdateContentTypeResponse UpdateContentType(UpdateContentTypeRequest request);
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/DeleteContentType", ReplyAction="*")]
        DeleteContentTypeResponse DeleteContentType(DeleteContentTypeRequest request);
        /// <summary>
        /// The three XML-document operations name the content type by ID, except
        /// UpdateContentTypesXmlDocument, which takes only the list name and the new document.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/UpdateContentTypeXmlDocument", ReplyAction="*")]
        UpdateContentTypeXmlDocumentResponse UpdateContentTypeXmlDocument(UpdateContentTypeXmlDocumentRequest request);
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/UpdateContentTypesXmlDocument", ReplyAction="*")]
        UpdateContentTypesXmlDocumentResponse UpdateContentTypesXmlDocument(UpdateContentTypesXmlDocumentRequest request);
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/DeleteContentTypeXmlDocument", ReplyAction="*")]
        DeleteContentTypeXmlDocumentResponse DeleteContentTypeXmlDocument(DeleteContentTypeXmlDocumentRequest request);
        /// <summary>
        /// This is the only operation here whose request names a web by URL. Its body puts webUrl
        /// first, not listName as the other bodies do.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/ApplyContentTypeToList", ReplyAction="*")]
        ApplyContentTypeToListResponse ApplyContentTypeToList(ApplyContentTypeToListRequest request);
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListRequestBody {
        /// <summary>
        /// Data members with EmitDefaultValue=false are left out of the XML when null, and Order
        /// fixes the element sequence. Element names are the field names exactly as written,
        /// including case.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListResponseBody {
        /// <summary>
        /// GetListResult stays an XmlElement, so the list schema arrives unparsed for the caller to
        /// read.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement GetListResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetListAndViewRequest {
        /// <summary>
        /// With IsWrapped=false, no wrapper element is added for the message contract. Body is
        /// written as the SOAP body's child, named GetListAndView in the SharePoint namespace, and
        /// the field name Body never appears on the wire.
        /// </summary>
        [MessageBodyMember(Name="GetListAndView", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetListAndViewRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListAndViewRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        /// <summary>
        /// Order 1 places viewName after listName. The serializer writes the elements in ascending
        /// Order and reads them expecting that sequence.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)] public string viewName;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetListAndViewResponse {
        /// <summary>
        /// The reply is unwrapped the same way: the reader expects a GetListAndViewResponse element
        /// in the SharePoint namespace directly under the SOAP body.
        /// </summary>
        [MessageBodyMember(Name="GetListAndViewResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetListAndViewResponseBody Body;
    }

    [MessageContract(IsWrapped=false)]
    public partial class DeleteListRequest {
        [MessageBodyMember(Name="DeleteList", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public DeleteListRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class DeleteListRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class AddListRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public string description;
        /// <summary>
        /// templateID has no EmitDefaultValue=false, so it is always written, unlike the string
        /// members. If it is never set, 0 is sent.
        /// </summary>
        [DataMember(Order=2)] public int templateID;
    }

    [MessageContract(IsWrapped=false)]
    public partial class AddListFromFeatureRequest {
        [MessageBodyMember(Name="AddListFromFeature", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public AddListFromFeatureRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class AddListFromFeatureRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public string description;
        /// <summary>
        /// The Guid is written in its string form. Without EmitDefaultValue=false, it is sent even
        /// when it was never set.
        /// </summary>
        [DataMember(Order=2)] public Guid featureID;
        [DataMember(Order=3)] public int templateID;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateListRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public XmlElement listProperties;
        /// <summary>
        /// Each field fragment is independent. A null fragment is omitted, so an update can touch
        /// only added, changed or removed fields.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)] public XmlElement newFields;
        [DataMember(EmitDefaultValue=false, Order=3)] public XmlElement updateFields;
        [DataMember(EmitDefaultValue=false, Order=4)] public XmlElement deleteFields;
        /// <summary>
        /// listVersion is sent as text and left out when null.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=5)] public string listVersion;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateListResponse {
        [MessageBodyMember(Name="UpdateListResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UpdateListResponseBody Body;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetListCollectionRequest {
        /// <summary>
        /// The body class has no members and sets no DataContract namespace. The element's name and
        /// SharePoint namespace come from this MessageBodyMember, so the request body is one empty
        /// GetListCollection element.
        /// </summary>
        [MessageBodyMember(Name="GetListCollection", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetListCollectionRequestBody Body;
    }

    [DataContract]
    public partial class GetListCollectionRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetListCollectionResponse {
        [MessageBodyMember(Name="GetListCollectionResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetListCollectionResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListCollectionResponseBody {
        /// <summary>
        /// The collection of lists comes back as one XmlElement for the caller to walk.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement GetListCollectionResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetListItemsRequest {
        [MessageBodyMember(Name="GetListItems", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetListItemsRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListItemsRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public string viewName;
        [DataMember(EmitDefaultValue=false, Order=2)] public XmlElement query;
        [DataMember(EmitDefaultValue=false, Order=3)] public XmlElement viewFields;
        /// <summary>
        /// rowLimit is a string, so the caller formats the number. A null leaves the element out of
        /// the request.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=4)] public string rowLimit;
        [DataMember(EmitDefaultValue=false, Order=5)] public XmlElement queryOptions;
        /// <summary>
        /// webID is last at Order 6. Changing any Order value reorders the request's elements.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=6)] public string webID;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetListItemsResponse {
        [MessageBodyMember(Name="GetListItemsResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetListItemsResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListItemsResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement GetListItemsResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetListItemChangesRequest {
        [MessageBodyMember(Name="GetListItemChanges", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetListItemChangesRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListItemChangesRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public XmlElement viewFields;
        /// <summary>
        /// since is text, so the caller formats the value before sending.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)] public string since;
        [DataMember(EmitDefaultValue=false, Order=3)] public XmlElement contains;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetListItemChangesResponse {
        [MessageBodyMember(Name="GetListItemChangesResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetListItemChangesResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListItemChangesResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement GetListItemChangesResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetListItemChangesSinceTokenRequest {
        [MessageBodyMember(Name="GetListItemChangesSinceToken", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetListItemChangesSinceTokenRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListItemChangesSinceTokenRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public string viewName;
        [DataMember(EmitDefaultValue=false, Order=2)] public XmlElement query;
        [DataMember(EmitDefaultValue=false, Order=3)] public XmlElement viewFields;
        [DataMember(EmitDefaultValue=false, Order=4)] public string rowLimit;
        [DataMember(EmitDefaultValue=false, Order=5)] public XmlElement queryOptions;
        /// <summary>
        /// changeToken is a string. A null token leaves the element out of the request.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=6)] public string changeToken;
        [DataMember(EmitDefaultValue=false, Order=7)] public XmlElement contains;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetListItemChangesSinceTokenResponse {
        [MessageBodyMember(Name="GetListItemChangesSinceTokenResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetListItemChangesSinceTokenResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListItemChangesSinceTokenResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement GetListItemChangesSinceTokenResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateListItemsRequest {
        [MessageBodyMember(Name="UpdateListItems", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UpdateListItemsRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateListItemsRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        /// <summary>
        /// updates holds every command of the call in one XML fragment, written after listName.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)] public XmlElement updates;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateListItemsResponse {
        [MessageBodyMember(Name="UpdateListItemsResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UpdateListItemsResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateListItemsResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement UpdateListItemsResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class AddDiscussionBoardItemRequest {
        [MessageBodyMember(Name="AddDiscussionBoardItem", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public AddDiscussionBoardItemRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class AddDiscussionBoardItemRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        /// <summary>
        /// The message bytes are written as base64 text.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)] public byte[] message;
    }

    [MessageContract(IsWrapped=false)]
    public partial class AddDiscussionBoardItemResponse {
        [MessageBodyMember(Name="AddDiscussionBoardItemResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public AddDiscussionBoardItemResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class AddDiscussionBoardItemResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement AddDiscussionBoardItemResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetVersionCollectionRequest {
        [MessageBodyMember(Name="GetVersionCollection", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetVersionCollectionRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetVersionCollectionRequestBody {
        /// <summary>
        /// These string IDs are sent as given, with no conversion. A null member is omitted.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public string strlistID;
        [DataMember(EmitDefaultValue=false, Order=1)] public string strlistItemID;
        [DataMember(EmitDefaultValue=false, Order=2)] public string strFieldName;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetVersionCollectionResponse {
        [MessageBodyMember(Name="GetVersionCollectionResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetVersionCollectionResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetVersionCollectionResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement GetVersionCollectionResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class AddAttachmentRequest {
        [MessageBodyMember(Name="AddAttachment", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public AddAttachmentRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class AddAttachmentRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public string listItemID;
        [DataMember(EmitDefaultValue=false, Order=2)] public string fileName;
        /// <summary>
        /// fileName precedes the attachment bytes. The bytes are written as base64 text.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=3)] public byte[] attachment;
    }

    [MessageContract(IsWrapped=false)]
    public partial class AddAttachmentResponse {
        [MessageBodyMember(Name="AddAttachmentResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public AddAttachmentResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class AddAttachmentResponseBody {
        /// <summary>
        /// The result is a plain string, not XML.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public string AddAttachmentResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetAttachmentCollectionRequest {
        [MessageBodyMember(Name="GetAttachmentCollection", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetAttachmentCollectionRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetAttachmentCollectionRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public string listItemID;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetAttachmentCollectionResponse {
        [MessageBodyMember(Name="GetAttachmentCollectionResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetAttachmentCollectionResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetAttachmentCollectionResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement GetAttachmentCollectionResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class DeleteAttachmentRequest {
        [MessageBodyMember(Name="DeleteAttachment", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public DeleteAttachmentRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class DeleteAttachmentRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public string listItemID;
        /// <summary>
        /// The attachment to delete is named by url, together with the list name and item ID.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)] public string url;
    }

    [MessageContract(IsWrapped=false)]
    public partial class DeleteAttachmentResponse {
        /// <summary>
        /// DeleteAttachmentResponseBody has no members and no DataContract namespace, so only an
        /// empty element in the SharePoint namespace is read from the reply.
        /// </summary>
        [MessageBodyMember(Name="DeleteAttachmentResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public DeleteAttachmentResponseBody Body;
    }

    [DataContract]
    public partial class DeleteAttachmentResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class CheckOutFileRequest {
        [MessageBodyMember(Name="CheckOutFile", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public CheckOutFileRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class CheckOutFileRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string pageUrl;
        /// <summary>
        /// checkoutToLocal and lastmodified are strings, so flag and date values go as text that
        /// the caller formats. Each is omitted when null.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)] public string checkoutToLocal;
        [DataMember(EmitDefaultValue=false, Order=2)] public string lastmodified;
    }

    [MessageContract(IsWrapped=false)]
    public partial class CheckOutFileResponse {
        [MessageBodyMember(Name="CheckOutFileResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public CheckOutFileResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class CheckOutFileResponseBody {
        /// <summary>
        /// The bool is always read. IsRequired is not set, so if the element is missing, the field
        /// stays false.
        /// </summary>
        [DataMember(Order=0)] public bool CheckOutFileResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UndoCheckOutRequest {
        [MessageBodyMember(Name="UndoCheckOut", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UndoCheckOutRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UndoCheckOutRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string pageUrl;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UndoCheckOutResponse {
        [MessageBodyMember(Name="UndoCheckOutResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UndoCheckOutResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UndoCheckOutResponseBody {
        /// <summary>
        /// As with CheckOutFileResult, a missing element leaves this result false.
        /// </summary>
        [DataMember(Order=0)] public bool UndoCheckOutResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class CheckInFileRequest {
        [MessageBodyMember(Name="CheckInFile", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public CheckInFileRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class CheckInFileRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string pageUrl;
        [DataMember(EmitDefaultValue=false, Order=1)] public string comment;
        /// <summary>
        /// CheckinType keeps its capital C as the element name. It is a string, so the caller
        /// passes the value as text.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)] public string CheckinType;
    }

    [MessageContract(IsWrapped=false)]
    public partial class CheckInFileResponse {
        [MessageBodyMember(Name="CheckInFileResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public CheckInFileResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class CheckInFileResponseBody {
        /// <summary>
        /// A missing element leaves this result false, the same as the other check results.
        /// </summary>
        [DataMember(Order=0)] public bool CheckInFileResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetListContentTypesRequest {
        [MessageBodyMember(Name="GetListContentTypes", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetListContentTypesRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListContentTypesRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        /// <summary>
        /// contentTypeId is a string, and a null one is omitted from the request.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)] public string contentTypeId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetListContentTypesResponse {
        [MessageBodyMember(Name="GetListContentTypesResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetListContentTypesResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListContentTypesResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement GetListContentTypesResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetListContentTypeRequest {
        [MessageBodyMember(Name="GetListContentType", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetListContentTypeRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListContentTypeRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public string contentTypeId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetListContentTypeResponse {
        [MessageBodyMember(Name="GetListContentTypeResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetListContentTypeResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListContentTypeResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement GetListContentTypeResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class CreateContentTypeRequest {
        [MessageBodyMember(Name="CreateContentType", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public CreateContentTypeRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class CreateContentTypeRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public string displayName;
        [DataMember(EmitDefaultValue=false, Order=2)] public string parentType;
        /// <summary>
        /// fields and contentTypeProperties are XML fragments the caller builds. Either is omitted
        /// when null.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=3)] public XmlElement fields;
        [DataMember(EmitDefaultValue=false, Order=4)] public XmlElement contentTypeProperties;
        [DataMember(EmitDefaultValue=false, Order=5)] public string addToView;
    }

    [MessageContract(IsWrapped=false)]
    public partial class CreateContentTypeResponse {
        [MessageBodyMember(Name="CreateContentTypeResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public CreateContentTypeResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class CreateContentTypeResponseBody {
        /// <summary>
        /// Creation returns a plain string result rather than an XmlElement.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public string CreateContentTypeResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateContentTypeRequest {
        [MessageBodyMember(Name="UpdateContentType", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UpdateContentTypeRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateContentTypeRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public string contentTypeId;
        [DataMember(EmitDefaultValue=false, Order=2)] public XmlElement contentTypeProperties;
        [DataMember(EmitDefaultValue=false, Order=3)] public XmlElement newFields;
        [DataMember(EmitDefaultValue=false, Order=4)] public XmlElement updateFields;
        [DataMember(EmitDefaultValue=false, Order=5)] public XmlElement deleteFields;
        /// <summary>
        /// addToView is text and comes last, after the three field fragments.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=6)] public string addToView;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateContentTypeResponse {
        [MessageBodyMember(Name="UpdateContentTypeResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UpdateContentTypeResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateContentTypeResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement UpdateContentTypeResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class DeleteContentTypeRequest {
        [MessageBodyMember(Name="DeleteContentType", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public DeleteContentTypeRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class DeleteContentTypeRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public string contentTypeId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class DeleteContentTypeResponse {
        [MessageBodyMember(Name="DeleteContentTypeResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public DeleteContentTypeResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class DeleteContentTypeResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement DeleteContentTypeResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateContentTypeXmlDocumentRequest {
        [MessageBodyMember(Name="UpdateContentTypeXmlDocument", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UpdateContentTypeXmlDocumentRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateContentTypeXmlDocumentRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public string contentTypeId;
        /// <summary>
        /// newDocument is an XML fragment sent in full after listName and contentTypeId.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)] public XmlElement newDocument;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateContentTypeXmlDocumentResponse {
        [MessageBodyMember(Name="UpdateContentTypeXmlDocumentResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UpdateContentTypeXmlDocumentResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateContentTypeXmlDocumentResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement UpdateContentTypeXmlDocumentResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateContentTypesXmlDocumentRequest {
        [MessageBodyMember(Name="UpdateContentTypesXmlDocument", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UpdateContentTypesXmlDocumentRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateContentTypesXmlDocumentRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        /// <summary>
        /// This variant carries no contentTypeId, only the list name and one XML document.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)] public XmlElement newDocument;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateContentTypesXmlDocumentResponse {
        [MessageBodyMember(Name="UpdateContentTypesXmlDocumentResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UpdateContentTypesXmlDocumentResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateContentTypesXmlDocumentResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement UpdateContentTypesXmlDocumentResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class DeleteContentTypeXmlDocumentRequest {
        [MessageBodyMember(Name="DeleteContentTypeXmlDocument", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public DeleteContentTypeXmlDocumentRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class DeleteContentTypeXmlDocumentRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public string contentTypeId;
        /// <summary>
        /// documentUri names the document to remove and is sent as text.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)] public string documentUri;
    }

    [MessageContract(IsWrapped=false)]
    public partial class DeleteContentTypeXmlDocumentResponse {
        /// <summary>
        /// The reply element is DeleteContentTypeXmlDocumentResponse in the SharePoint namespace,
        /// unwrapped under the SOAP body.
        /// </summary>
        [MessageBodyMember(Name="DeleteContentTypeXmlDocumentResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public DeleteContentTypeXmlDocumentResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class ApplyContentTypeToListRequestBody {
        /// <summary>
        /// Order puts webUrl first, then contentTypeId, then listName. This differs from the other
        /// bodies, which lead with listName, and the sequence must stay as given.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public string webUrl;
        [DataMember(EmitDefaultValue=false, Order=1)] public string contentTypeId;
        [DataMember(EmitDefaultValue=false, Order=2)] public string listName;
    }
}

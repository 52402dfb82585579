// The WebsSoap contract and the message classes that WebsSoapClient (Webs.cs) uses and no other file holds.
namespace ListItemEditor.Webs {
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Xml;

    /// <summary>
    /// Same namespace as the view contract; ConfigurationName must match the contract named by the
    /// Webs client endpoint in configuration.
    /// </summary>
    [ServiceContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/", ConfigurationName="Webs.WebsSoap")]
    public interface WebsSoap {
        /// <summary>
        /// Apart from RevertAllFileContentStreams, each operation here uses a message contract
        /// request and response whose body member carries the operation name as its outer element.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetWebCollection", ReplyAction="*")]
        GetWebCollectionResponse GetWebCollection(GetWebCollectionRequest request);
        /// <summary>
        /// GetWeb is the one web lookup that takes an argument, a web URL; GetWebCollection,
        /// GetListTemplates and GetAllSubWebCollection send empty bodies.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetWeb", ReplyAction="*")]
        GetWebResponse GetWeb(GetWebRequest request);
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetListTemplates", ReplyAction="*")]
        GetListTemplatesResponse GetListTemplates(GetListTemplatesRequest request);
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetAllSubWebCollection", ReplyAction="*")]
        GetAllSubWebCollectionResponse GetAllSubWebCollection(GetAllSubWebCollectionRequest request);
        /// <summary>
        /// WebUrlFromPageUrl returns a plain string rather than XML.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/WebUrlFromPageUrl", ReplyAction="*")]
        WebUrlFromPageUrlResponse WebUrlFromPageUrl(WebUrlFromPageUrlRequest request);
        /// <summary>
        /// The content type operations identify a type by a contentTypeId string, except
        /// CreateContentType, which takes a display name and parent type instead.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetContentTypes", ReplyAction="*")]
        GetContentTypesResponse GetContentTypes(GetContentTypesRequest request);
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetContentType", ReplyAction="*")]
        GetContentTypeResponse GetContentType(GetContentTypeRequest request);
        /// <summary>
        /// CreateContentType returns its result as a string, while the update and delete calls
        /// return XML.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/CreateContentType", ReplyAction="*")]
        CreateContentTypeResponse CreateContentType(CreateContentTypeRequest request);
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/UpdateContentType", ReplyAction="*")]
        UpdateContentTypeResponse UpdateContentType(UpdateContentTypeRequest request);
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/DeleteContentType", ReplyAction="*")]
        DeleteContentTypeResponse DeleteContentType(DeleteContentTypeRequest request);
        /// <summary>
        /// UpdateContentTypeXmlDocument sends a whole XML document as an element;
        /// RemoveContentTypeXmlDocument names the document to drop by a URI string.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/UpdateContentTypeXmlDocument", ReplyAction="*")]
        UpdateContentTypeXmlDocumentResponse UpdateContentTypeXmlDocument(UpdateContentTypeXmlDocumentRequest request);
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/RemoveContentTypeXmlDocument", ReplyAction="*")]
        RemoveContentTypeXmlDocumentResponse RemoveContentTypeXmlDocument(RemoveContentTypeXmlDocumentRequest request);
        /// <summary>
        /// GetColumns takes no arguments, and UpdateColumns sends new, changed and removed field
        /// definitions as three separate fragments.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetColumns", ReplyAction="*")]
        GetColumnsResponse GetColumns(GetColumnsRequest request);
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/UpdateColumns", ReplyAction="*")]
        UpdateColumnsResponse UpdateColumns(UpdateColumnsRequest request);
        /// <summary>
        /// GetCustomizedPageStatus is the only operation here whose result is a typed enum rather
        /// than a string or XML.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetCustomizedPageStatus", ReplyAction="*")]
        GetCustomizedPageStatusResponse GetCustomizedPageStatus(GetCustomizedPageStatusRequest request);
        /// <summary>
        /// RevertFileContentStream's request holds a single body member in the same unwrapped style
        /// as the other requests.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/RevertFileContentStream", ReplyAction="*")]
        RevertFileContentStreamResponse RevertFileContentStream(RevertFileContentStreamRequest request);
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/CustomizeCss", ReplyAction="*")]
        CustomizeCssResponse CustomizeCss(CustomizeCssRequest request);
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/RevertCss", ReplyAction="*")]
        RevertCssResponse RevertCss(RevertCssRequest request);
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetActivatedFeatures", ReplyAction="*")]
        GetActivatedFeaturesResponse GetActivatedFeatures(GetActivatedFeaturesRequest request);
        /// <summary>
        /// This operation has no message contract, parameters or return value, so WCF builds
        /// default wrapped messages named after the operation. IsOneWay is not set, so the call
        /// still waits for a reply before returning.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/RevertAllFileContentStreams", ReplyAction="*")]
        void RevertAllFileContentStreams();
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetWebCollectionRequest {
        /// <summary>
        /// The body class has no members, so the request is just an empty GetWebCollection element.
        /// </summary>
        [MessageBodyMember(Name="GetWebCollection", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetWebCollectionRequestBody Body;
    }

    [DataContract]
    public partial class GetWebCollectionRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetWebCollectionResponse {
        [MessageBodyMember(Name="GetWebCollectionResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetWebCollectionResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetWebCollectionResponseBody {
        /// <summary>
        /// The web collection comes back as one raw XML element; null if the reply holds none.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement GetWebCollectionResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetWebRequest {
        [MessageBodyMember(Name="GetWeb", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetWebRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetWebRequestBody {
        /// <summary>
        /// A null webUrl is left out of the request rather than sent empty.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public string webUrl;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetWebResponse {
        [MessageBodyMember(Name="GetWebResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetWebResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetWebResponseBody {
        /// <summary>
        /// Properties of the requested web, kept as unparsed XML.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement GetWebResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetListTemplatesRequest {
        /// <summary>
        /// Another empty request body; only the element name tells the service what is asked for.
        /// </summary>
        [MessageBodyMember(Name="GetListTemplates", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetListTemplatesRequestBody Body;
    }

    [DataContract]
    public partial class GetListTemplatesRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetListTemplatesResponse {
        [MessageBodyMember(Name="GetListTemplatesResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetListTemplatesResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListTemplatesResponseBody {
        /// <summary>
        /// List templates arrive as raw XML for the caller to read.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement GetListTemplatesResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetAllSubWebCollectionRequest {
        /// <summary>
        /// Sent with an empty body, like GetWebCollection.
        /// </summary>
        [MessageBodyMember(Name="GetAllSubWebCollection", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetAllSubWebCollectionRequestBody Body;
    }

    [DataContract]
    public partial class GetAllSubWebCollectionRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetAllSubWebCollectionResponse {
        [MessageBodyMember(Name="GetAllSubWebCollectionResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetAllSubWebCollectionResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetAllSubWebCollectionResponseBody {
        /// <summary>
        /// All sub-webs come back inside this single XML element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement GetAllSubWebCollectionResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class WebUrlFromPageUrlRequest {
        [MessageBodyMember(Name="WebUrlFromPageUrl", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public WebUrlFromPageUrlRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class WebUrlFromPageUrlRequestBody {
        /// <summary>
        /// The page URL whose containing web is being asked for; omitted when null.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public string pageUrl;
    }

    [MessageContract(IsWrapped=false)]
    public partial class WebUrlFromPageUrlResponse {
        [MessageBodyMember(Name="WebUrlFromPageUrlResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public WebUrlFromPageUrlResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class WebUrlFromPageUrlResponseBody {
        /// <summary>
        /// A string rather than XmlElement, so the reply's text is read directly; null when the
        /// element is missing.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public string WebUrlFromPageUrlResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetContentTypesRequest {
        /// <summary>
        /// No arguments are sent; the body is an empty GetContentTypes element.
        /// </summary>
        [MessageBodyMember(Name="GetContentTypes", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetContentTypesRequestBody Body;
    }

    [DataContract]
    public partial class GetContentTypesRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetContentTypesResponse {
        [MessageBodyMember(Name="GetContentTypesResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetContentTypesResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetContentTypesResponseBody {
        /// <summary>
        /// All content types are returned as one XML element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement GetContentTypesResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetContentTypeRequest {
        [MessageBodyMember(Name="GetContentType", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetContentTypeRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetContentTypeRequestBody {
        /// <summary>
        /// Identifies the content type by its id string; a null id means the element is not sent at
        /// all.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public string contentTypeId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetContentTypeResponse {
        [MessageBodyMember(Name="GetContentTypeResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetContentTypeResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetContentTypeResponseBody {
        /// <summary>
        /// The single content type's definition as raw XML.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement GetContentTypeResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class CreateContentTypeRequest {
        [MessageBodyMember(Name="CreateContentType", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public CreateContentTypeRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class CreateContentTypeRequestBody {
        /// <summary>
        /// displayName and parentType are strings, written in that order before the two XML
        /// members.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public string displayName;
        [DataMember(EmitDefaultValue=false, Order=1)] public string parentType;
        /// <summary>
        /// New field definitions and the type's properties travel as XML fragments, each omitted
        /// when null.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)] public XmlElement newFields;
        [DataMember(EmitDefaultValue=false, Order=3)] public XmlElement contentTypeProperties;
    }

    [MessageContract(IsWrapped=false)]
    public partial class CreateContentTypeResponse {
        [MessageBodyMember(Name="CreateContentTypeResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public CreateContentTypeResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class CreateContentTypeResponseBody {
        /// <summary>
        /// The create call's result is read as text, unlike the other content type calls, which
        /// return XmlElement.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public string CreateContentTypeResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateContentTypeRequest {
        [MessageBodyMember(Name="UpdateContentType", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UpdateContentTypeRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateContentTypeRequestBody {
        /// <summary>
        /// The target id is sent first, at Order 0, ahead of the properties and the three field
        /// lists.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public string contentTypeId;
        [DataMember(EmitDefaultValue=false, Order=1)] public XmlElement contentTypeProperties;
        /// <summary>
        /// newFields, updateFields and deleteFields are separate fragments, so a caller can add,
        /// change or remove fields in one request and leave the unused lists null.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)] public XmlElement newFields;
        [DataMember(EmitDefaultValue=false, Order=3)] public XmlElement updateFields;
        [DataMember(EmitDefaultValue=false, Order=4)] public XmlElement deleteFields;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateContentTypeResponse {
        [MessageBodyMember(Name="UpdateContentTypeResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UpdateContentTypeResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateContentTypeResponseBody {
        /// <summary>
        /// The outcome of the update comes back as raw XML.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement UpdateContentTypeResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class DeleteContentTypeRequest {
        [MessageBodyMember(Name="DeleteContentType", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public DeleteContentTypeRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class DeleteContentTypeRequestBody {
        /// <summary>
        /// Only the id is sent; a null id produces an empty DeleteContentType element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public string contentTypeId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class DeleteContentTypeResponse {
        [MessageBodyMember(Name="DeleteContentTypeResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public DeleteContentTypeResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class DeleteContentTypeResponseBody {
        /// <summary>
        /// Unlike DeleteViewResponseBody, this response carries an XML result that may be null.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement DeleteContentTypeResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateContentTypeXmlDocumentRequest {
        [MessageBodyMember(Name="UpdateContentTypeXmlDocument", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UpdateContentTypeXmlDocumentRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateContentTypeXmlDocumentRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string contentTypeId;
        /// <summary>
        /// The whole new document goes as one XmlElement inside a newDocument element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)] public XmlElement newDocument;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateContentTypeXmlDocumentResponse {
        [MessageBodyMember(Name="UpdateContentTypeXmlDocumentResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UpdateContentTypeXmlDocumentResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateContentTypeXmlDocumentResponseBody {
        /// <summary>
        /// The result of the document update, unparsed.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement UpdateContentTypeXmlDocumentResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class RemoveContentTypeXmlDocumentRequest {
        [MessageBodyMember(Name="RemoveContentTypeXmlDocument", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public RemoveContentTypeXmlDocumentRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class RemoveContentTypeXmlDocumentRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string contentTypeId;
        /// <summary>
        /// The document to remove is named by a URI string, not sent as XML.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)] public string documentUri;
    }

    [MessageContract(IsWrapped=false)]
    public partial class RemoveContentTypeXmlDocumentResponse {
        [MessageBodyMember(Name="RemoveContentTypeXmlDocumentResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public RemoveContentTypeXmlDocumentResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class RemoveContentTypeXmlDocumentResponseBody {
        /// <summary>
        /// Raw XML outcome of the removal; null if absent.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement RemoveContentTypeXmlDocumentResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetColumnsRequest {
        /// <summary>
        /// GetColumns sends an empty body, like the other argument-free requests here.
        /// </summary>
        [MessageBodyMember(Name="GetColumns", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetColumnsRequestBody Body;
    }

    [DataContract]
    public partial class GetColumnsRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetColumnsResponse {
        [MessageBodyMember(Name="GetColumnsResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetColumnsResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetColumnsResponseBody {
        /// <summary>
        /// Column definitions arrive as one XML element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement GetColumnsResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateColumnsRequest {
        [MessageBodyMember(Name="UpdateColumns", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UpdateColumnsRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateColumnsRequestBody {
        /// <summary>
        /// Unlike UpdateContentTypeRequestBody, there is no id member, only the three field lists
        /// in new, update and delete order.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement newFields;
        [DataMember(EmitDefaultValue=false, Order=1)] public XmlElement updateFields;
        [DataMember(EmitDefaultValue=false, Order=2)] public XmlElement deleteFields;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateColumnsResponse {
        [MessageBodyMember(Name="UpdateColumnsResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UpdateColumnsResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateColumnsResponseBody {
        /// <summary>
        /// The per-change results of the column update come back as raw XML.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement UpdateColumnsResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetCustomizedPageStatusRequest {
        [MessageBodyMember(Name="GetCustomizedPageStatus", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetCustomizedPageStatusRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetCustomizedPageStatusRequestBody {
        /// <summary>
        /// The file whose customization state is queried; omitted when null.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public string fileUrl;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetCustomizedPageStatusResponse {
        [MessageBodyMember(Name="GetCustomizedPageStatusResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetCustomizedPageStatusResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetCustomizedPageStatusResponseBody {
        /// <summary>
        /// This member lacks EmitDefaultValue=false and is an enum, so a reply without the element
        /// leaves the default value None, the first member.
        /// </summary>
        [DataMember(Order=0)] public CustomizedPageStatus GetCustomizedPageStatusResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class RevertFileContentStreamRequest {
        /// <summary>
        /// The request body type for reverting one file's content stream is wrapped the same way as
        /// the other requests.
        /// </summary>
        [MessageBodyMember(Name="RevertFileContentStream", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public RevertFileContentStreamRequestBody Body;
    }

    /// <summary>
    /// DataContractSerializer writes these values by name, not by number, so the text on the wire
    /// is "None", "Uncustomized" or "Customized". A reply holding any other text makes
    /// deserialization throw.
    /// </summary>
    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public enum CustomizedPageStatus {
        /// <summary>
        /// As the first member, None is the enum's zero value and so the default a new response
        /// body starts with.
        /// </summary>
        [EnumMember] None,
        [EnumMember] Uncustomized,
        /// <summary>
        /// Reordering members changes their numbers but not their serialized names; renaming one
        /// changes what is sent and accepted.
        /// </summary>
        [EnumMember] Customized,
    }
}

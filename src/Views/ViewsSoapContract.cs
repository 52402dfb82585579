// The ViewsSoap contract and the message classes that ViewsSoapClient (ViewsSoapClient.cs) uses and no other file holds.
namespace ListItemEditor.Views {
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Xml;

    /// <summary>
    /// The Namespace sets the XML namespace used for every operation's messages, and
    /// ConfigurationName is the value a client endpoint's contract setting in configuration must
    /// match, so renaming it stops that endpoint from being found.
    /// </summary>
    [ServiceContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/", ConfigurationName="Views.ViewsSoap")]
    public interface ViewsSoap {
        /// <summary>
        /// Each operation sends its Action URI as the SOAP action and, with ReplyAction set to "*",
        /// accepts a reply with any action. Requests and responses are message contracts, so the
        /// body layout comes from the classes below rather than from WCF wrapping parameters
        /// itself.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetView", ReplyAction="*")]
        GetViewResponse GetView(GetViewRequest request);
        /// <summary>
        /// Takes the same list and view names as GetView and also returns its result as an unparsed
        /// XmlElement.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetViewHtml", ReplyAction="*")]
        GetViewHtmlResponse GetViewHtml(GetViewHtmlRequest request);
        /// <summary>
        /// The matching response body declares no members, so a call that returns without an
        /// exception carries no data back.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/DeleteView", ReplyAction="*")]
        DeleteViewResponse DeleteView(DeleteViewRequest request);
        /// <summary>
        /// The request carries fields, query and row limit as XML fragments next to plain strings
        /// and a bool.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/AddView", ReplyAction="*")]
        AddViewResponse AddView(AddViewRequest request);
        /// <summary>
        /// Needs only a list name and returns every view of that list as one XML element for the
        /// caller to walk.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetViewCollection", ReplyAction="*")]
        GetViewCollectionResponse GetViewCollection(GetViewCollectionRequest request);
        /// <summary>
        /// UpdateView, UpdateViewHtml and UpdateViewHtml2 share the same request-reply pattern;
        /// each request sends only the parts the caller fills in, because null members are left out
        /// of the message.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/UpdateView", ReplyAction="*")]
        UpdateViewResponse UpdateView(UpdateViewRequest request);
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/UpdateViewHtml", ReplyAction="*")]
        UpdateViewHtmlResponse UpdateViewHtml(UpdateViewHtmlRequest request);
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/UpdateViewHtml2", ReplyAction="*")]
        UpdateViewHtml2Response UpdateViewHtml2(UpdateViewHtml2Request request);
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetViewRequest {
        /// <summary>
        /// IsWrapped=false stops WCF from adding its own wrapper, so this member's Name and
        /// Namespace become the outermost body element. That gives a body of GetView holding
        /// listName and viewName.
        /// </summary>
        [MessageBodyMember(Name="GetView", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetViewRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetViewRequestBody {
        /// <summary>
        /// Element names come from the field names, so renaming a field changes the XML sent.
        /// EmitDefaultValue=false drops a null string instead of writing an empty element; with
        /// listName "Tasks" and viewName null the body is just GetView containing listName "Tasks".
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        /// <summary>
        /// Order puts viewName after listName, and DataContractSerializer reads members in Order
        /// sequence, so changing these numbers changes the wire layout.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)] public string viewName;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetViewResponse {
        [MessageBodyMember(Name="GetViewResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetViewResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetViewResponseBody {
        /// <summary>
        /// XmlElement keeps the returned view definition as raw XML; if the reply has no such
        /// element this stays null, so callers must check before reading it.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement GetViewResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetViewHtmlRequest {
        [MessageBodyMember(Name="GetViewHtml", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetViewHtmlRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetViewHtmlRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public string viewName;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetViewHtmlResponse {
        [MessageBodyMember(Name="GetViewHtmlResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetViewHtmlResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetViewHtmlResponseBody {
        /// <summary>
        /// Holds the HTML-flavoured view definition as raw XML, or null when the reply has none.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement GetViewHtmlResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class DeleteViewRequest {
        [MessageBodyMember(Name="DeleteView", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public DeleteViewRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class DeleteViewRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public string viewName;
    }

    [MessageContract(IsWrapped=false)]
    public partial class DeleteViewResponse {
        /// <summary>
        /// The body class has no members and no namespace of its own, so only an empty
        /// DeleteViewResponse element is expected.
        /// </summary>
        [MessageBodyMember(Name="DeleteViewResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public DeleteViewResponseBody Body;
    }

    [DataContract]
    public partial class DeleteViewResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class AddViewRequest {
        [MessageBodyMember(Name="AddView", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public AddViewRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class AddViewRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public string viewName;
        /// <summary>
        /// Each XmlElement member is written inside an element named after the field, and is left
        /// out when null.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)] public XmlElement viewFields;
        [DataMember(EmitDefaultValue=false, Order=3)] public XmlElement query;
        [DataMember(EmitDefaultValue=false, Order=4)] public XmlElement rowLimit;
        [DataMember(EmitDefaultValue=false, Order=5)] public string type;
        /// <summary>
        /// Unlike the other members this bool has no EmitDefaultValue=false, so it is always sent,
        /// including false, and it is written last because of Order 6.
        /// </summary>
        [DataMember(Order=6)] public bool makeViewDefault;
    }

    [MessageContract(IsWrapped=false)]
    public partial class AddViewResponse {
        [MessageBodyMember(Name="AddViewResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public AddViewResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class AddViewResponseBody {
        /// <summary>
        /// The server's description of the new view comes back as raw XML; null if absent.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement AddViewResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetViewCollectionRequest {
        [MessageBodyMember(Name="GetViewCollection", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetViewCollectionRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetViewCollectionRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetViewCollectionResponse {
        [MessageBodyMember(Name="GetViewCollectionResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public GetViewCollectionResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetViewCollectionResponseBody {
        /// <summary>
        /// One element holding all views of the list; callers iterate its children rather than a
        /// typed collection.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement GetViewCollectionResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateViewRequest {
        [MessageBodyMember(Name="UpdateView", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UpdateViewRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateViewRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public string viewName;
        /// <summary>
        /// Members 2 to 7 are optional XML fragments; each null one is left out, so an update can
        /// send only the parts it changes.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)] public XmlElement viewProperties;
        [DataMember(EmitDefaultValue=false, Order=3)] public XmlElement query;
        [DataMember(EmitDefaultValue=false, Order=4)] public XmlElement viewFields;
        [DataMember(EmitDefaultValue=false, Order=5)] public XmlElement aggregations;
        [DataMember(EmitDefaultValue=false, Order=6)] public XmlElement formats;
        /// <summary>
        /// Order 7 keeps rowLimit last, after formats; the sequence here differs from
        /// AddViewRequestBody, where rowLimit follows query.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=7)] public XmlElement rowLimit;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateViewResponse {
        [MessageBodyMember(Name="UpdateViewResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UpdateViewResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateViewResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement UpdateViewResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateViewHtmlRequest {
        [MessageBodyMember(Name="UpdateViewHtml", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UpdateViewHtmlRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateViewHtmlRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string listName;
        [DataMember(EmitDefaultValue=false, Order=1)] public string viewName;
        /// <summary>
        /// This request has fourteen ordered members, from Order 0 to 13; inserting a new member
        /// means renumbering the later ones to keep the intended element order.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)] public XmlElement viewProperties;
        [DataMember(EmitDefaultValue=false, Order=3)] public XmlElement toolbar;
        [DataMember(EmitDefaultValue=false, Order=4)] public XmlElement viewHeader;
        [DataMember(EmitDefaultValue=false, Order=5)] public XmlElement viewBody;
        [DataMember(EmitDefaultValue=false, Order=6)] public XmlElement viewFooter;
        /// <summary>
        /// The toolbar, header, body, footer, empty and row-limit-exceeded parts are each sent only
        /// when not null.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=7)] public XmlElement viewEmpty;
        [DataMember(EmitDefaultValue=false, Order=8)] public XmlElement rowLimitExceeded;
        [DataMember(EmitDefaultValue=false, Order=9)] public XmlElement query;
        [DataMember(EmitDefaultValue=false, Order=10)] public XmlElement viewFields;
        [DataMember(EmitDefaultValue=false, Order=11)] public XmlElement aggregations;
        [DataMember(EmitDefaultValue=false, Order=12)] public XmlElement formats;
        /// <summary>
        /// rowLimit is last here too, at Order 13, after query, viewFields, aggregations and
        /// formats.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=13)] public XmlElement rowLimit;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateViewHtmlResponse {
        [MessageBodyMember(Name="UpdateViewHtmlResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)] public UpdateViewHtmlResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateViewHtml2ResponseBody {
        /// <summary>
        /// Holds the UpdateViewHtml2 result as raw XML, or null when the reply omits it.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)] public XmlElement UpdateViewHtml2Result;
    }
}

/*
 * Calls a report server's SOAP operations through a WCF client built on ClientBase, covering
 * linked items, edit sessions, execution and cache options, history snapshots and limits, server
 * configuration, and system and user properties. Each operation follows the same path. A public
 * overload copies its arguments into a request message and calls the matching interface member on
 * this object, and that member passes the message to the channel that ClientBase holds.
 * Synchronous overloads then copy the response's fields into out parameters and return its
 * ServerInfoHeader, while asynchronous overloads return a task for the whole response. Every call
 * goes through the one channel of this client instance, so the state of that channel decides
 * whether any of them can succeed.
 */
namespace ReportServer {
    using System.ServiceModel;
    
    
    public partial class ReportingService2010SoapClient : System.ServiceModel.ClientBase<ReportServer.ReportingService2010Soap>, ReportServer.ReportingService2010Soap {
        
        /// <summary>
        /// Sends the report name, parent and definition bytes in one request, and gets three
        /// results from one response: the session ID and warnings through out parameters, and the
        /// server header as the return value. For example, if the response carries the ID "abc" and
        /// two warnings, EditSessionID becomes "abc" and Warnings becomes that two-element array,
        /// and the header from the same response is returned.
        /// </summary>
        public ReportServer.ServerInfoHeader CreateReportEditSession(ReportServer.TrustedUserHeader TrustedUserHeader, string Report, string Parent, byte[] Definition, out string EditSessionID, out ReportServer.Warning[] Warnings) {
            // A new request object is built on every call, so nothing from an earlier call carries
            // over into this one.
            ReportServer.CreateReportEditSessionRequest inValue = new ReportServer.CreateReportEditSessionRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Report = Report;
            inValue.Parent = Parent;
            inValue.Definition = Definition;
            // The call blocks until the response arrives or the channel throws. If it throws, the
            // exception propagates, this method assigns none of its out parameters and no header
            // is returned.
            ReportServer.CreateReportEditSessionResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).CreateReportEditSession(inValue);
            // Out values are copied only after the call returns, so they always come from the same
            // response as the returned header.
            EditSessionID = retVal.EditSessionID;
            Warnings = retVal.Warnings;
            return retVal.ServerInfoHeader;
        }
        
        /// <summary>
        /// Takes a request the caller has already filled in and passes it to the channel unchanged.
        /// Nothing is built or checked here, and the caller reads EditSessionID, Warnings and
        /// ServerInfoHeader from the completed response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.CreateReportEditSessionResponse> CreateReportEditSessionAsync(ReportServer.CreateReportEditSessionRequest request) {
            return base.Channel.CreateReportEditSessionAsync(request);
        }
        
        /// <summary>
        /// This is an explicit interface member, marked Advanced so that editors leave it out of
        /// their default code-completion lists. It can only be called through the interface type,
        /// which is why the public overloads below cast this object before calling it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.CreateLinkedItemResponse ReportServer.ReportingService2010Soap.CreateLinkedItem(ReportServer.CreateLinkedItemRequest request) {
            // Passes the request to the channel proxy from ClientBase, which serializes it and
            // sends it. A failure reported by the server or by the transport reaches the caller as
            // an exception from this line.
            return base.Channel.CreateLinkedItem(request);
        }
        
        /// <summary>
        /// Builds a linked-item request from the item path, parent, link and property array, and
        /// returns only the response's server header; no other response field is read. Null
        /// arguments are copied into the request as they are, since nothing here checks them.
        /// </summary>
        public ReportServer.ServerInfoHeader CreateLinkedItem(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, string Parent, string Link, ReportServer.Property[] Properties) {
            ReportServer.CreateLinkedItemRequest inValue = new ReportServer.CreateLinkedItemRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.Parent = Parent;
            inValue.Link = Link;
            inValue.Properties = Properties;
            // Casting to the interface sends the call to the explicit member above, which forwards
            // it to the channel. Without the cast, the name would be looked up among this class's
            // public overloads, and none of them takes a CreateLinkedItemRequest.
            ReportServer.CreateLinkedItemResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).CreateLinkedItem(inValue);
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.CreateLinkedItemResponse> ReportServer.ReportingService2010Soap.CreateLinkedItemAsync(ReportServer.CreateLinkedItemRequest request) {
            // Returns the channel's task directly without awaiting it, so a fault or transport
            // error appears when the caller awaits the task rather than inside this method.
            return base.Channel.CreateLinkedItemAsync(request);
        }
        
        /// <summary>
        /// Fills the same request as the synchronous overload but returns a task for the whole
        /// response instead of unpacking it; the caller takes ServerInfoHeader from the result once
        /// the task completes. All argument values are read into the request before the call
        /// starts, so reassigning the caller's variables afterwards has no effect on it.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.CreateLinkedItemResponse> CreateLinkedItemAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, string Parent, string Link, ReportServer.Property[] Properties) {
            ReportServer.CreateLinkedItemRequest inValue = new ReportServer.CreateLinkedItemRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.Parent = Parent;
            inValue.Link = Link;
            inValue.Properties = Properties;
            return ((ReportServer.ReportingService2010Soap)(this)).CreateLinkedItemAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.SetItemLinkResponse ReportServer.ReportingService2010Soap.SetItemLink(ReportServer.SetItemLinkRequest request) {
            return base.Channel.SetItemLink(request);
        }
        
        /// <summary>
        /// Sends ItemPath and Link with the trusted-user header and returns the response's server
        /// header; this overload brings back no other result. GetItemLink below takes the same kind
        /// of ItemPath and returns a Link string through an out parameter.
        /// </summary>
        public ReportServer.ServerInfoHeader SetItemLink(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, string Link) {
            ReportServer.SetItemLinkRequest inValue = new ReportServer.SetItemLinkRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.Link = Link;
            // The response is used only for its header. Any other result it might carry is dropped
            // here.
            ReportServer.SetItemLinkResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).SetItemLink(inValue);
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.SetItemLinkResponse> ReportServer.ReportingService2010Soap.SetItemLinkAsync(ReportServer.SetItemLinkRequest request) {
            return base.Channel.SetItemLinkAsync(request);
        }
        
        /// <summary>
        /// Asynchronous form that returns a task for the whole SetItemLinkResponse. The caller
        /// reads the header from it after completion.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.SetItemLinkResponse> SetItemLinkAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, string Link) {
            ReportServer.SetItemLinkRequest inValue = new ReportServer.SetItemLinkRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.Link = Link;
            return ((ReportServer.ReportingService2010Soap)(this)).SetItemLinkAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.GetItemLinkResponse ReportServer.ReportingService2010Soap.GetItemLink(ReportServer.GetItemLinkRequest request) {
            return base.Channel.GetItemLink(request);
        }
        
        /// <summary>
        /// Sends only the item path and returns two values from one response: the Link string
        /// through an out parameter and the server header as the return value. Nothing checks the
        /// Link received, so a null in the response reaches the caller as null.
        /// </summary>
        public ReportServer.ServerInfoHeader GetItemLink(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, out string Link) {
            ReportServer.GetItemLinkRequest inValue = new ReportServer.GetItemLinkRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            ReportServer.GetItemLinkResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetItemLink(inValue);
            Link = retVal.Link;
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.GetItemLinkResponse> ReportServer.ReportingService2010Soap.GetItemLinkAsync(ReportServer.GetItemLinkRequest request) {
            return base.Channel.GetItemLinkAsync(request);
        }
        
        /// <summary>
        /// The Link value is only known once the task completes, so this form returns the response
        /// and the caller reads Link from it, rather than through an out parameter.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.GetItemLinkResponse> GetItemLinkAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath) {
            ReportServer.GetItemLinkRequest inValue = new ReportServer.GetItemLinkRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            return ((ReportServer.ReportingService2010Soap)(this)).GetItemLinkAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.ListExecutionSettingsResponse ReportServer.ReportingService2010Soap.ListExecutionSettings(ReportServer.ListExecutionSettingsRequest request) {
            return base.Channel.ListExecutionSettings(request);
        }
        
        /// <summary>
        /// Needs only the trusted-user header. The settings array in the response goes out as
        /// received: it is not filtered or sorted, and it is not checked for null or empty.
        /// </summary>
        public ReportServer.ServerInfoHeader ListExecutionSettings(ReportServer.TrustedUserHeader TrustedUserHeader, out string[] ListExecutionSettingsResult) {
            ReportServer.ListExecutionSettingsRequest inValue = new ReportServer.ListExecutionSettingsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            // The single call both fetches the list and supplies the header, so both describe the
            // same reply.
            ReportServer.ListExecutionSettingsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListExecutionSettings(inValue);
            ListExecutionSettingsResult = retVal.ListExecutionSettingsResult;
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.ListExecutionSettingsResponse> ReportServer.ReportingService2010Soap.ListExecutionSettingsAsync(ReportServer.ListExecutionSettingsRequest request) {
            return base.Channel.ListExecutionSettingsAsync(request);
        }
        
        /// <summary>
        /// Asynchronous form: the caller reads ListExecutionSettingsResult from the completed
        /// response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.ListExecutionSettingsResponse> ListExecutionSettingsAsync(ReportServer.TrustedUserHeader TrustedUserHeader) {
            ReportServer.ListExecutionSettingsRequest inValue = new ReportServer.ListExecutionSettingsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            return ((ReportServer.ReportingService2010Soap)(this)).ListExecutionSettingsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.SetExecutionOptionsResponse ReportServer.ReportingService2010Soap.SetExecutionOptions(ReportServer.SetExecutionOptionsRequest request) {
            return base.Channel.SetExecutionOptions(request);
        }
        
        /// <summary>
        /// Sends ExecutionSetting and the schedule Item together for one item path. Both are passed
        /// on as given: this overload does not compare the setting string with any set of values or
        /// test Item for null.
        /// </summary>
        public ReportServer.ServerInfoHeader SetExecutionOptions(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, string ExecutionSetting, ReportServer.ScheduleDefinitionOrReference Item) {
            ReportServer.SetExecutionOptionsRequest inValue = new ReportServer.SetExecutionOptionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.ExecutionSetting = ExecutionSetting;
            inValue.Item = Item;
            // Only the header is returned. Whether the options took effect can be seen afterwards
            // through GetExecutionOptions for the same path.
            ReportServer.SetExecutionOptionsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).SetExecutionOptions(inValue);
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.SetExecutionOptionsResponse> ReportServer.ReportingService2010Soap.SetExecutionOptionsAsync(ReportServer.SetExecutionOptionsRequest request) {
            return base.Channel.SetExecutionOptionsAsync(request);
        }
        
        /// <summary>
        /// Asynchronous form that builds the same four-field request and returns a task for the
        /// whole response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.SetExecutionOptionsResponse> SetExecutionOptionsAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, string ExecutionSetting, ReportServer.ScheduleDefinitionOrReference Item) {
            ReportServer.SetExecutionOptionsRequest inValue = new ReportServer.SetExecutionOptionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.ExecutionSetting = ExecutionSetting;
            inValue.Item = Item;
            return ((ReportServer.ReportingService2010Soap)(this)).SetExecutionOptionsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.GetExecutionOptionsResponse ReportServer.ReportingService2010Soap.GetExecutionOptions(ReportServer.GetExecutionOptionsRequest request) {
            return base.Channel.GetExecutionOptions(request);
        }
        
        /// <summary>
        /// Has the same shape as SetExecutionOptions in reverse: it sends the item path and returns
        /// the same two values, ExecutionSetting and Item, through out parameters, along with the
        /// header. All three come from one response.
        /// </summary>
        public ReportServer.ServerInfoHeader GetExecutionOptions(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, out string ExecutionSetting, out ReportServer.ScheduleDefinitionOrReference Item) {
            ReportServer.GetExecutionOptionsRequest inValue = new ReportServer.GetExecutionOptionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            ReportServer.GetExecutionOptionsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetExecutionOptions(inValue);
            ExecutionSetting = retVal.ExecutionSetting;
            Item = retVal.Item;
            return retVal.ServerInfoHeader;
        }
        
        /// <summary>
        /// Asynchronous form that takes a request: the caller builds GetExecutionOptionsRequest and
        /// reads ExecutionSetting, Item and the header from the completed response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.GetExecutionOptionsResponse> GetExecutionOptionsAsync(ReportServer.GetExecutionOptionsRequest request) {
            return base.Channel.GetExecutionOptionsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.UpdateItemExecutionSnapshotResponse ReportServer.ReportingService2010Soap.UpdateItemExecutionSnapshot(ReportServer.UpdateItemExecutionSnapshotRequest request) {
            return base.Channel.UpdateItemExecutionSnapshot(request);
        }
        
        /// <summary>
        /// Sends just the item path and returns nothing but the server header, so the caller learns
        /// of a failure only through an exception from the call.
        /// </summary>
        public ReportServer.ServerInfoHeader UpdateItemExecutionSnapshot(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath) {
            ReportServer.UpdateItemExecutionSnapshotRequest inValue = new ReportServer.UpdateItemExecutionSnapshotRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            ReportServer.UpdateItemExecutionSnapshotResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).UpdateItemExecutionSnapshot(inValue);
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.UpdateItemExecutionSnapshotResponse> ReportServer.ReportingService2010Soap.UpdateItemExecutionSnapshotAsync(ReportServer.UpdateItemExecutionSnapshotRequest request) {
            return base.Channel.UpdateItemExecutionSnapshotAsync(request);
        }
        
        /// <summary>
        /// Asynchronous form: the task completes with the response, which carries the header.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.UpdateItemExecutionSnapshotResponse> UpdateItemExecutionSnapshotAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath) {
            ReportServer.UpdateItemExecutionSnapshotRequest inValue = new ReportServer.UpdateItemExecutionSnapshotRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            return ((ReportServer.ReportingService2010Soap)(this)).UpdateItemExecutionSnapshotAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.SetCacheOptionsResponse ReportServer.ReportingService2010Soap.SetCacheOptions(ReportServer.SetCacheOptionsRequest request) {
            return base.Channel.SetCacheOptions(request);
        }
        
        /// <summary>
        /// Sends the CacheItem flag and the ExpirationDefinition together. This overload passes
        /// both on as given and does not relate them to each other: it still sends Item when
        /// CacheItem is false, and it sends a null Item when CacheItem is true.
        /// </summary>
        public ReportServer.ServerInfoHeader SetCacheOptions(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, bool CacheItem, ReportServer.ExpirationDefinition Item) {
            ReportServer.SetCacheOptionsRequest inValue = new ReportServer.SetCacheOptionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.CacheItem = CacheItem;
            inValue.Item = Item;
            ReportServer.SetCacheOptionsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).SetCacheOptions(inValue);
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.SetCacheOptionsResponse> ReportServer.ReportingService2010Soap.SetCacheOptionsAsync(ReportServer.SetCacheOptionsRequest request) {
            return base.Channel.SetCacheOptionsAsync(request);
        }
        
        /// <summary>
        /// Asynchronous form of the same request. CacheItem and Item are sent exactly as the
        /// synchronous overload sends them.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.SetCacheOptionsResponse> SetCacheOptionsAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, bool CacheItem, ReportServer.ExpirationDefinition Item) {
            ReportServer.SetCacheOptionsRequest inValue = new ReportServer.SetCacheOptionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.CacheItem = CacheItem;
            inValue.Item = Item;
            return ((ReportServer.ReportingService2010Soap)(this)).SetCacheOptionsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.GetCacheOptionsResponse ReportServer.ReportingService2010Soap.GetCacheOptions(ReportServer.GetCacheOptionsRequest request) {
            return base.Channel.GetCacheOptions(request);
        }
        
        /// <summary>
        /// Returns the flag and the expiration definition through out parameters, with the same
        /// types SetCacheOptions takes, so values read here can be passed straight back to
        /// SetCacheOptions for the same path.
        /// </summary>
        public ReportServer.ServerInfoHeader GetCacheOptions(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, out bool CacheItem, out ReportServer.ExpirationDefinition Item) {
            ReportServer.GetCacheOptionsRequest inValue = new ReportServer.GetCacheOptionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            // CacheItem and Item are both copied from this one response, so a caller never mixes
            // values from two replies.
            ReportServer.GetCacheOptionsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetCacheOptions(inValue);
            CacheItem = retVal.CacheItem;
            Item = retVal.Item;
            return retVal.ServerInfoHeader;
        }
        
        /// <summary>
        /// Asynchronous form that takes a request; the caller reads CacheItem, Item and the header
        /// from the completed response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.GetCacheOptionsResponse> GetCacheOptionsAsync(ReportServer.GetCacheOptionsRequest request) {
            return base.Channel.GetCacheOptionsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.FlushCacheResponse ReportServer.ReportingService2010Soap.FlushCache(ReportServer.FlushCacheRequest request) {
            return base.Channel.FlushCache(request);
        }
        
        /// <summary>
        /// Sends only the item path and returns the header. Each call makes its own round trip, and
        /// nothing is cached or merged on the client.
        /// </summary>
        public ReportServer.ServerInfoHeader FlushCache(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath) {
            ReportServer.FlushCacheRequest inValue = new ReportServer.FlushCacheRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            ReportServer.FlushCacheResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).FlushCache(inValue);
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.FlushCacheResponse> ReportServer.ReportingService2010Soap.FlushCacheAsync(ReportServer.FlushCacheRequest request) {
            return base.Channel.FlushCacheAsync(request);
        }
        
        /// <summary>
        /// Asynchronous form that returns a task for the whole response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.FlushCacheResponse> FlushCacheAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath) {
            ReportServer.FlushCacheRequest inValue = new ReportServer.FlushCacheRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            return ((ReportServer.ReportingService2010Soap)(this)).FlushCacheAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.CreateItemHistorySnapshotResponse ReportServer.ReportingService2010Soap.CreateItemHistorySnapshot(ReportServer.CreateItemHistorySnapshotRequest request) {
            return base.Channel.CreateItemHistorySnapshot(request);
        }
        
        /// <summary>
        /// Sends the item path and returns a HistoryID and any warnings through out parameters.
        /// DeleteItemHistorySnapshot below takes an ItemPath and HistoryID pair of the same types.
        /// </summary>
        public ReportServer.ServerInfoHeader CreateItemHistorySnapshot(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, out string HistoryID, out ReportServer.Warning[] Warnings) {
            ReportServer.CreateItemHistorySnapshotRequest inValue = new ReportServer.CreateItemHistorySnapshotRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            // HistoryID and Warnings are read from the same response that supplies the returned
            // header.
            ReportServer.CreateItemHistorySnapshotResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).CreateItemHistorySnapshot(inValue);
            HistoryID = retVal.HistoryID;
            Warnings = retVal.Warnings;
            return retVal.ServerInfoHeader;
        }
        
        /// <summary>
        /// Asynchronous form that takes a request; the caller reads HistoryID and Warnings from the
        /// completed response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.CreateItemHistorySnapshotResponse> CreateItemHistorySnapshotAsync(ReportServer.CreateItemHistorySnapshotRequest request) {
            return base.Channel.CreateItemHistorySnapshotAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.DeleteItemHistorySnapshotResponse ReportServer.ReportingService2010Soap.DeleteItemHistorySnapshot(ReportServer.DeleteItemHistorySnapshotRequest request) {
            return base.Channel.DeleteItemHistorySnapshot(request);
        }
        
        /// <summary>
        /// Sends the ItemPath and HistoryID pair, such as a HistoryID obtained from
        /// CreateItemHistorySnapshot, and returns only the header.
        /// </summary>
        public ReportServer.ServerInfoHeader DeleteItemHistorySnapshot(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, string HistoryID) {
            ReportServer.DeleteItemHistorySnapshotRequest inValue = new ReportServer.DeleteItemHistorySnapshotRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.HistoryID = HistoryID;
            ReportServer.DeleteItemHistorySnapshotResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).DeleteItemHistorySnapshot(inValue);
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.DeleteItemHistorySnapshotResponse> ReportServer.ReportingService2010Soap.DeleteItemHistorySnapshotAsync(ReportServer.DeleteItemHistorySnapshotRequest request) {
            return base.Channel.DeleteItemHistorySnapshotAsync(request);
        }
        
        /// <summary>
        /// Asynchronous form that builds the same two-field request.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.DeleteItemHistorySnapshotResponse> DeleteItemHistorySnapshotAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, string HistoryID) {
            ReportServer.DeleteItemHistorySnapshotRequest inValue = new ReportServer.DeleteItemHistorySnapshotRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.HistoryID = HistoryID;
            return ((ReportServer.ReportingService2010Soap)(this)).DeleteItemHistorySnapshotAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.SetItemHistoryLimitResponse ReportServer.ReportingService2010Soap.SetItemHistoryLimit(ReportServer.SetItemHistoryLimitRequest request) {
            return base.Channel.SetItemHistoryLimit(request);
        }
        
        /// <summary>
        /// Sends UseSystem and HistoryLimit unchanged, with no range check. For example,
        /// SetItemHistoryLimit(header, "/Sales/Monthly", false, 10) sends false and 10, and a zero
        /// or negative limit is sent exactly as given. HistoryLimit is sent even when UseSystem is
        /// true.
        /// </summary>
        public ReportServer.ServerInfoHeader SetItemHistoryLimit(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, bool UseSystem, int HistoryLimit) {
            ReportServer.SetItemHistoryLimitRequest inValue = new ReportServer.SetItemHistoryLimitRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.UseSystem = UseSystem;
            inValue.HistoryLimit = HistoryLimit;
            ReportServer.SetItemHistoryLimitResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).SetItemHistoryLimit(inValue);
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.SetItemHistoryLimitResponse> ReportServer.ReportingService2010Soap.SetItemHistoryLimitAsync(ReportServer.SetItemHistoryLimitRequest request) {
            return base.Channel.SetItemHistoryLimitAsync(request);
        }
        
        /// <summary>
        /// Asynchronous form: the same values are sent and the task yields the whole response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.SetItemHistoryLimitResponse> SetItemHistoryLimitAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, bool UseSystem, int HistoryLimit) {
            ReportServer.SetItemHistoryLimitRequest inValue = new ReportServer.SetItemHistoryLimitRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.UseSystem = UseSystem;
            inValue.HistoryLimit = HistoryLimit;
            return ((ReportServer.ReportingService2010Soap)(this)).SetItemHistoryLimitAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.GetItemHistoryLimitResponse ReportServer.ReportingService2010Soap.GetItemHistoryLimit(ReportServer.GetItemHistoryLimitRequest request) {
            return base.Channel.GetItemHistoryLimit(request);
        }
        
        /// <summary>
        /// Copies three values from one response into out parameters: HistoryLimit, the IsSystem
        /// flag and SystemLimit. For a response with HistoryLimit 5, IsSystem true and SystemLimit
        /// 60, the caller gets 5, true and 60. Nothing here uses IsSystem to choose between the two
        /// limits; the caller receives all three as they came.
        /// </summary>
        public ReportServer.ServerInfoHeader GetItemHistoryLimit(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, out int HistoryLimit, out bool IsSystem, out int SystemLimit) {
            ReportServer.GetItemHistoryLimitRequest inValue = new ReportServer.GetItemHistoryLimitRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            ReportServer.GetItemHistoryLimitResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetItemHistoryLimit(inValue);
            HistoryLimit = retVal.HistoryLimit;
            IsSystem = retVal.IsSystem;
            SystemLimit = retVal.SystemLimit;
            return retVal.ServerInfoHeader;
        }
        
        /// <summary>
        /// Asynchronous form that takes a request; the caller reads all three values from the
        /// completed response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.GetItemHistoryLimitResponse> GetItemHistoryLimitAsync(ReportServer.GetItemHistoryLimitRequest request) {
            return base.Channel.GetItemHistoryLimitAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.SetItemHistoryOptionsResponse ReportServer.ReportingService2010Soap.SetItemHistoryOptions(ReportServer.SetItemHistoryOptionsRequest request) {
            return base.Channel.SetItemHistoryOptions(request);
        }
        
        /// <summary>
        /// Every call sends both flags and the schedule Item. Passing false for a flag the caller
        /// did not mean to change therefore sends false, so callers changing one value usually pass
        /// the others as read by GetItemHistoryOptions.
        /// </summary>
        public ReportServer.ServerInfoHeader SetItemHistoryOptions(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, bool EnableManualSnapshotCreation, bool KeepExecutionSnapshots, ReportServer.ScheduleDefinitionOrReference Item) {
            ReportServer.SetItemHistoryOptionsRequest inValue = new ReportServer.SetItemHistoryOptionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.EnableManualSnapshotCreation = EnableManualSnapshotCreation;
            inValue.KeepExecutionSnapshots = KeepExecutionSnapshots;
            inValue.Item = Item;
            ReportServer.SetItemHistoryOptionsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).SetItemHistoryOptions(inValue);
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.SetItemHistoryOptionsResponse> ReportServer.ReportingService2010Soap.SetItemHistoryOptionsAsync(ReportServer.SetItemHistoryOptionsRequest request) {
            return base.Channel.SetItemHistoryOptionsAsync(request);
        }
        
        /// <summary>
        /// Asynchronous form that sends the same three values in one request.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.SetItemHistoryOptionsResponse> SetItemHistoryOptionsAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, bool EnableManualSnapshotCreation, bool KeepExecutionSnapshots, ReportServer.ScheduleDefinitionOrReference Item) {
            ReportServer.SetItemHistoryOptionsRequest inValue = new ReportServer.SetItemHistoryOptionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.EnableManualSnapshotCreation = EnableManualSnapshotCreation;
            inValue.KeepExecutionSnapshots = KeepExecutionSnapshots;
            inValue.Item = Item;
            return ((ReportServer.ReportingService2010Soap)(this)).SetItemHistoryOptionsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.GetItemHistoryOptionsResponse ReportServer.ReportingService2010Soap.GetItemHistoryOptions(ReportServer.GetItemHistoryOptionsRequest request) {
            return base.Channel.GetItemHistoryOptions(request);
        }
        
        /// <summary>
        /// Returns the two flags and Item through out parameters, in the order and with the types
        /// that SetItemHistoryOptions takes them.
        /// </summary>
        public ReportServer.ServerInfoHeader GetItemHistoryOptions(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, out bool EnableManualSnapshotCreation, out bool KeepExecutionSnapshots, out ReportServer.ScheduleDefinitionOrReference Item) {
            ReportServer.GetItemHistoryOptionsRequest inValue = new ReportServer.GetItemHistoryOptionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            ReportServer.GetItemHistoryOptionsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetItemHistoryOptions(inValue);
            EnableManualSnapshotCreation = retVal.EnableManualSnapshotCreation;
            KeepExecutionSnapshots = retVal.KeepExecutionSnapshots;
            Item = retVal.Item;
            return retVal.ServerInfoHeader;
        }
        
        /// <summary>
        /// Asynchronous form that takes a request; the caller reads both flags and Item from the
        /// completed response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.GetItemHistoryOptionsResponse> GetItemHistoryOptionsAsync(ReportServer.GetItemHistoryOptionsRequest request) {
            return base.Channel.GetItemHistoryOptionsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.GetReportServerConfigInfoResponse ReportServer.ReportingService2010Soap.GetReportServerConfigInfo(ReportServer.GetReportServerConfigInfoRequest request) {
            return base.Channel.GetReportServerConfigInfo(request);
        }
        
        /// <summary>
        /// Sends the ScaleOut flag and returns ServerConfigInfo as a single string, passed on as
        /// received and not parsed here.
        /// </summary>
        public ReportServer.ServerInfoHeader GetReportServerConfigInfo(ReportServer.TrustedUserHeader TrustedUserHeader, bool ScaleOut, out string ServerConfigInfo) {
            ReportServer.GetReportServerConfigInfoRequest inValue = new ReportServer.GetReportServerConfigInfoRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ScaleOut = ScaleOut;
            ReportServer.GetReportServerConfigInfoResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetReportServerConfigInfo(inValue);
            ServerConfigInfo = retVal.ServerConfigInfo;
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.GetReportServerConfigInfoResponse> ReportServer.ReportingService2010Soap.GetReportServerConfigInfoAsync(ReportServer.GetReportServerConfigInfoRequest request) {
            return base.Channel.GetReportServerConfigInfoAsync(request);
        }
        
        /// <summary>
        /// Asynchronous form: ServerConfigInfo is read from the completed response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.GetReportServerConfigInfoResponse> GetReportServerConfigInfoAsync(ReportServer.TrustedUserHeader TrustedUserHeader, bool ScaleOut) {
            ReportServer.GetReportServerConfigInfoRequest inValue = new ReportServer.GetReportServerConfigInfoRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ScaleOut = ScaleOut;
            return ((ReportServer.ReportingService2010Soap)(this)).GetReportServerConfigInfoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.IsSSLRequiredResponse ReportServer.ReportingService2010Soap.IsSSLRequired(ReportServer.IsSSLRequiredRequest request) {
            return base.Channel.IsSSLRequired(request);
        }
        
        /// <summary>
        /// Needs only the trusted-user header. The boolean answer goes to the out parameter and the
        /// header to the return value.
        /// </summary>
        public ReportServer.ServerInfoHeader IsSSLRequired(ReportServer.TrustedUserHeader TrustedUserHeader, out bool IsSSLRequiredResult) {
            ReportServer.IsSSLRequiredRequest inValue = new ReportServer.IsSSLRequiredRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            ReportServer.IsSSLRequiredResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).IsSSLRequired(inValue);
            IsSSLRequiredResult = retVal.IsSSLRequiredResult;
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.IsSSLRequiredResponse> ReportServer.ReportingService2010Soap.IsSSLRequiredAsync(ReportServer.IsSSLRequiredRequest request) {
            return base.Channel.IsSSLRequiredAsync(request);
        }
        
        /// <summary>
        /// Asynchronous form: the caller reads IsSSLRequiredResult from the completed response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.IsSSLRequiredResponse> IsSSLRequiredAsync(ReportServer.TrustedUserHeader TrustedUserHeader) {
            ReportServer.IsSSLRequiredRequest inValue = new ReportServer.IsSSLRequiredRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            return ((ReportServer.ReportingService2010Soap)(this)).IsSSLRequiredAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.SetSystemPropertiesResponse ReportServer.ReportingService2010Soap.SetSystemProperties(ReportServer.SetSystemPropertiesRequest request) {
            return base.Channel.SetSystemProperties(request);
        }
        
        /// <summary>
        /// Sends the whole Property array in one request. This overload does not check the array
        /// for null, empty or duplicate names before sending.
        /// </summary>
        public ReportServer.ServerInfoHeader SetSystemProperties(ReportServer.TrustedUserHeader TrustedUserHeader, ReportServer.Property[] Properties) {
            ReportServer.SetSystemPropertiesRequest inValue = new ReportServer.SetSystemPropertiesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Properties = Properties;
            ReportServer.SetSystemPropertiesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).SetSystemProperties(inValue);
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.SetSystemPropertiesResponse> ReportServer.ReportingService2010Soap.SetSystemPropertiesAsync(ReportServer.SetSystemPropertiesRequest request) {
            return base.Channel.SetSystemPropertiesAsync(request);
        }
        
        /// <summary>
        /// Asynchronous form that sends the same array.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.SetSystemPropertiesResponse> SetSystemPropertiesAsync(ReportServer.TrustedUserHeader TrustedUserHeader, ReportServer.Property[] Properties) {
            ReportServer.SetSystemPropertiesRequest inValue = new ReportServer.SetSystemPropertiesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Properties = Properties;
            return ((ReportServer.ReportingService2010Soap)(this)).SetSystemPropertiesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.GetSystemPropertiesResponse ReportServer.ReportingService2010Soap.GetSystemProperties(ReportServer.GetSystemPropertiesRequest request) {
            return base.Channel.GetSystemProperties(request);
        }
        
        /// <summary>
        /// Properties is sent as input, and Values comes back as a separate array from the
        /// response, so this method does not fill the passed array in place; results are read from
        /// Values. The two arrays are not matched up here by name or by index.
        /// </summary>
        public ReportServer.ServerInfoHeader GetSystemProperties(ReportServer.TrustedUserHeader TrustedUserHeader, ReportServer.Property[] Properties, out ReportServer.Property[] Values) {
            ReportServer.GetSystemPropertiesRequest inValue = new ReportServer.GetSystemPropertiesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Properties = Properties;
            ReportServer.GetSystemPropertiesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetSystemProperties(inValue);
            Values = retVal.Values;
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.GetSystemPropertiesResponse> ReportServer.ReportingService2010Soap.GetSystemPropertiesAsync(ReportServer.GetSystemPropertiesRequest request) {
            return base.Channel.GetSystemPropertiesAsync(request);
        }
        
        /// <summary>
        /// Asynchronous form: the caller reads Values from the completed response, because the
        /// passed Properties array is only input.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.GetSystemPropertiesResponse> GetSystemPropertiesAsync(ReportServer.TrustedUserHeader TrustedUserHeader, ReportServer.Property[] Properties) {
            ReportServer.GetSystemPropertiesRequest inValue = new ReportServer.GetSystemPropertiesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Properties = Properties;
            return ((ReportServer.ReportingService2010Soap)(this)).GetSystemPropertiesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.SetUserSettingsResponse ReportServer.ReportingService2010Soap.SetUserSettings(ReportServer.SetUserSettingsRequest request) {
            return base.Channel.SetUserSettings(request);
        }
        
        /// <summary>
        /// Has the same shape as SetSystemProperties: a Property array goes in and only the server
        /// header comes out, and the array is not checked here.
        /// </summary>
        public ReportServer.ServerInfoHeader SetUserSettings(ReportServer.TrustedUserHeader TrustedUserHeader, ReportServer.Property[] Properties) {
            ReportServer.SetUserSettingsRequest inValue = new ReportServer.SetUserSettingsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Properties = Properties;
            ReportServer.SetUserSettingsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).SetUserSettings(inValue);
            return retVal.ServerInfoHeader;
        }
    }
}

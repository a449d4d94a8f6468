/*
 * Exposes a SOAP service contract through a WCF client so callers can invoke each operation either
 * with plain arguments or with a prebuilt request message. Each operation is an explicit interface
 * member that passes its request object to base.Channel and returns the response unchanged. Public
 * overloads build that request from individual arguments. The synchronous overloads then call
 * through the interface, copy chosen response fields into out parameters and return the response's
 * ServerInfoHeader. The asynchronous overloads return the channel's task of the whole response
 * instead. Apart from the channel that ClientBase manages, the class holds no state, so calls do
 * not depend on one another or need a set order.
 */
using System.Threading.Tasks;
using System.ServiceModel;
using System.Xml.Serialization;
using System.ComponentModel;
using System.CodeDom.Compiler;
using ReportServer;
namespace ReportServer
{
    public partial class ReportingService2010SoapClient : System.ServiceModel.ClientBase<ReportServer.ReportingService2010Soap>, ReportServer.ReportingService2010Soap
    {

        /// <summary>
        /// Builds the request from the three arguments and starts the call without awaiting it. The
        /// task completes with the whole SetDataSourceContentsResponse, so nothing is unpacked
        /// here. A caller that wants the header reads it from that response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.SetDataSourceContentsResponse> SetDataSourceContentsAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string DataSource, ReportServer.DataSourceDefinition Definition)
        {
            // A fresh request object is made for every call, so two calls running at once never
            // share request state through this client.
            ReportServer.SetDataSourceContentsRequest inValue = new ReportServer.SetDataSourceContentsRequest();
            // The header, path and definition are assigned by reference exactly as passed; nothing
            // here checks for null or copies them.
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.DataSource = DataSource;
            inValue.Definition = Definition;
            // The cast routes the call through the contract interface, so it lands on the member
            // that implements the contract and talks to the channel, not on another overload of
            // this class.
            return ((ReportServer.ReportingService2010Soap)(this)).SetDataSourceContentsAsync(inValue);
        }

        /// <summary>
        /// Explicit implementation, reachable only through a ReportingService2010Soap reference.
        /// The attribute marks it as advanced, so editors may leave it out of completion lists and
        /// show the argument-based overloads instead.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.GetDataSourceContentsResponse ReportServer.ReportingService2010Soap.GetDataSourceContents(ReportServer.GetDataSourceContentsRequest request)
        {
            // base.Channel is the contract proxy created by ClientBase. The request goes out as
            // given and the response comes back unchanged. Nothing here catches exceptions, so
            // communication errors and SOAP faults reach the caller directly.
            return base.Channel.GetDataSourceContents(request);
        }

        /// <summary>
        /// Synchronous form taking the data source path: the definition comes back through the out
        /// parameter, and the return value is the ServerInfoHeader carried in the same response.
        /// </summary>
        public ReportServer.ServerInfoHeader GetDataSourceContents(ReportServer.TrustedUserHeader TrustedUserHeader, string DataSource, out ReportServer.DataSourceDefinition Definition)
        {
            ReportServer.GetDataSourceContentsRequest inValue = new ReportServer.GetDataSourceContentsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.DataSource = DataSource;
            // Blocks until the server answers. If the call throws, the assignments below never run
            // and the exception leaves the method with no out value produced.
            ReportServer.GetDataSourceContentsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetDataSourceContents(inValue);
            // C# requires every out parameter to be assigned before a normal return, so each
            // wanted field is copied from the response before the header is returned.
            Definition = retVal.Definition;
            return retVal.ServerInfoHeader;
        }

        /// <summary>
        /// Asynchronous twin of the explicit member above. The channel's task is returned directly
        /// rather than awaited, so completion and any fault are seen only on that task.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.GetDataSourceContentsResponse> ReportServer.ReportingService2010Soap.GetDataSourceContentsAsync(ReportServer.GetDataSourceContentsRequest request)
        {
            return base.Channel.GetDataSourceContentsAsync(request);
        }

        /// <summary>
        /// Unlike the synchronous overload, this one has no out parameter. The definition stays
        /// inside the GetDataSourceContentsResponse that the task yields, and the caller reads it
        /// from there.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.GetDataSourceContentsResponse> GetDataSourceContentsAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string DataSource)
        {
            ReportServer.GetDataSourceContentsRequest inValue = new ReportServer.GetDataSourceContentsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.DataSource = DataSource;
            return ((ReportServer.ReportingService2010Soap)(this)).GetDataSourceContentsAsync(inValue);
        }

        /// <summary>
        /// Forwards the request unchanged. The wrapper below depends on this member because it is
        /// the only path from that overload to the channel.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.ListDatabaseCredentialRetrievalOptionsResponse ReportServer.ReportingService2010Soap.ListDatabaseCredentialRetrievalOptions(ReportServer.ListDatabaseCredentialRetrievalOptionsRequest request)
        {
            return base.Channel.ListDatabaseCredentialRetrievalOptions(request);
        }

        /// <summary>
        /// The request holds nothing but the header, so that is the only input. The server's
        /// options come back as a string array through the out parameter, assigned whatever the
        /// response field holds.
        /// </summary>
        public ReportServer.ServerInfoHeader ListDatabaseCredentialRetrievalOptions(ReportServer.TrustedUserHeader TrustedUserHeader, out string[] ListDatabaseCredentialRetrievalOptionsResult)
        {
            ReportServer.ListDatabaseCredentialRetrievalOptionsRequest inValue = new ReportServer.ListDatabaseCredentialRetrievalOptionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            // One blocking round trip. The header returned below and the array assigned next both
            // come from this single response object.
            ReportServer.ListDatabaseCredentialRetrievalOptionsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListDatabaseCredentialRetrievalOptions(inValue);
            ListDatabaseCredentialRetrievalOptionsResult = retVal.ListDatabaseCredentialRetrievalOptionsResult;
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.ListDatabaseCredentialRetrievalOptionsResponse> ReportServer.ReportingService2010Soap.ListDatabaseCredentialRetrievalOptionsAsync(ReportServer.ListDatabaseCredentialRetrievalOptionsRequest request)
        {
            return base.Channel.ListDatabaseCredentialRetrievalOptionsAsync(request);
        }

        /// <summary>
        /// Same single-input request as the synchronous form, but the options array is left inside
        /// the response instead of being unpacked.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.ListDatabaseCredentialRetrievalOptionsResponse> ListDatabaseCredentialRetrievalOptionsAsync(ReportServer.TrustedUserHeader TrustedUserHeader)
        {
            ReportServer.ListDatabaseCredentialRetrievalOptionsRequest inValue = new ReportServer.ListDatabaseCredentialRetrievalOptionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            return ((ReportServer.ReportingService2010Soap)(this)).ListDatabaseCredentialRetrievalOptionsAsync(inValue);
        }

        /// <summary>
        /// Explicit contract member for replacing an item's data sources. It returns the full
        /// response, which the public wrapper reduces to its header.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.SetItemDataSourcesResponse ReportServer.ReportingService2010Soap.SetItemDataSources(ReportServer.SetItemDataSourcesRequest request)
        {
            return base.Channel.SetItemDataSources(request);
        }

        /// <summary>
        /// Nothing but the header is read from the response. A caller therefore learns of failure
        /// only through an exception, never through a return value.
        /// </summary>
        public ReportServer.ServerInfoHeader SetItemDataSources(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, ReportServer.DataSource[] DataSources)
        {
            ReportServer.SetItemDataSourcesRequest inValue = new ReportServer.SetItemDataSourcesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            // The array reference goes into the request without copying or validation. Its order
            // and contents are passed along exactly as the caller built them.
            inValue.DataSources = DataSources;
            ReportServer.SetItemDataSourcesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).SetItemDataSources(inValue);
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.SetItemDataSourcesResponse> ReportServer.ReportingService2010Soap.SetItemDataSourcesAsync(ReportServer.SetItemDataSourcesRequest request)
        {
            return base.Channel.SetItemDataSourcesAsync(request);
        }

        /// <summary>
        /// Builds the same request as the synchronous overload and returns the pending task, so any
        /// exception from the server surfaces when the task is awaited.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.SetItemDataSourcesResponse> SetItemDataSourcesAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, ReportServer.DataSource[] DataSources)
        {
            ReportServer.SetItemDataSourcesRequest inValue = new ReportServer.SetItemDataSourcesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.DataSources = DataSources;
            return ((ReportServer.ReportingService2010Soap)(this)).SetItemDataSourcesAsync(inValue);
        }

        /// <summary>
        /// Explicit member for reading an item's data sources. The response's DataSources field is
        /// what the wrapper below hands out.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.GetItemDataSourcesResponse ReportServer.ReportingService2010Soap.GetItemDataSources(ReportServer.GetItemDataSourcesRequest request)
        {
            return base.Channel.GetItemDataSources(request);
        }

        /// <summary>
        /// ItemPath is the only input besides the header. The data sources arrive as an out array,
        /// paired with the header in the same response.
        /// </summary>
        public ReportServer.ServerInfoHeader GetItemDataSources(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, out ReportServer.DataSource[] DataSources)
        {
            ReportServer.GetItemDataSourcesRequest inValue = new ReportServer.GetItemDataSourcesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            ReportServer.GetItemDataSourcesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetItemDataSources(inValue);
            // The out array is the response's own array, not a copy, so changes the caller makes
            // to it also change that response object's contents.
            DataSources = retVal.DataSources;
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.GetItemDataSourcesResponse> ReportServer.ReportingService2010Soap.GetItemDataSourcesAsync(ReportServer.GetItemDataSourcesRequest request)
        {
            return base.Channel.GetItemDataSourcesAsync(request);
        }

        /// <summary>
        /// Asynchronous form of the read above. The DataSources array must be taken from the
        /// completed response because no out parameter exists here.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.GetItemDataSourcesResponse> GetItemDataSourcesAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath)
        {
            ReportServer.GetItemDataSourcesRequest inValue = new ReportServer.GetItemDataSourcesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            return ((ReportServer.ReportingService2010Soap)(this)).GetItemDataSourcesAsync(inValue);
        }

        /// <summary>
        /// Explicit member for testing a connection described by a definition object instead of a
        /// saved item.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.TestConnectForDataSourceDefinitionResponse ReportServer.ReportingService2010Soap.TestConnectForDataSourceDefinition(ReportServer.TestConnectForDataSourceDefinitionRequest request)
        {
            return base.Channel.TestConnectForDataSourceDefinition(request);
        }

        /// <summary>
        /// Tests a definition passed inline. UserName and Password travel in the request beside it.
        /// The result comes back as two out values, a bool outcome and a ConnectError string, with
        /// the header as the return value.
        /// </summary>
        public ReportServer.ServerInfoHeader TestConnectForDataSourceDefinition(ReportServer.TrustedUserHeader TrustedUserHeader, ReportServer.DataSourceDefinition DataSourceDefinition, string UserName, string Password, out bool TestConnectForDataSourceDefinitionResult, out string ConnectError)
        {
            ReportServer.TestConnectForDataSourceDefinitionRequest inValue = new ReportServer.TestConnectForDataSourceDefinitionRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.DataSourceDefinition = DataSourceDefinition;
            inValue.UserName = UserName;
            // The password is copied into the request field like any other string argument; this
            // method adds no processing of its own.
            inValue.Password = Password;
            ReportServer.TestConnectForDataSourceDefinitionResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).TestConnectForDataSourceDefinition(inValue);
            // Both results come from one response, so the bool and its error text always describe
            // the same attempt; this code does not check that they agree.
            TestConnectForDataSourceDefinitionResult = retVal.TestConnectForDataSourceDefinitionResult;
            ConnectError = retVal.ConnectError;
            return retVal.ServerInfoHeader;
        }

        /// <summary>
        /// This method is public and takes a request object, so it implicitly implements the
        /// interface's asynchronous member. Callers must build
        /// TestConnectForDataSourceDefinitionRequest themselves and read both results from the
        /// response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.TestConnectForDataSourceDefinitionResponse> TestConnectForDataSourceDefinitionAsync(ReportServer.TestConnectForDataSourceDefinitionRequest request)
        {
            return base.Channel.TestConnectForDataSourceDefinitionAsync(request);
        }

        /// <summary>
        /// Explicit member for testing a data source attached to a stored item.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.TestConnectForItemDataSourceResponse ReportServer.ReportingService2010Soap.TestConnectForItemDataSource(ReportServer.TestConnectForItemDataSourceRequest request)
        {
            return base.Channel.TestConnectForItemDataSource(request);
        }

        /// <summary>
        /// Same pattern as the definition test, but it names a stored item by ItemPath and one of
        /// its data sources by DataSourceName instead of passing a definition.
        /// </summary>
        public ReportServer.ServerInfoHeader TestConnectForItemDataSource(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, string DataSourceName, string UserName, string Password, out bool TestConnectForItemDataSourceResult, out string ConnectError)
        {
            ReportServer.TestConnectForItemDataSourceRequest inValue = new ReportServer.TestConnectForItemDataSourceRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.DataSourceName = DataSourceName;
            inValue.UserName = UserName;
            inValue.Password = Password;
            // The call blocks. The two out values below are assigned only after a response
            // arrives, so an exception leaves both unset for the caller.
            ReportServer.TestConnectForItemDataSourceResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).TestConnectForItemDataSource(inValue);
            TestConnectForItemDataSourceResult = retVal.TestConnectForItemDataSourceResult;
            ConnectError = retVal.ConnectError;
            return retVal.ServerInfoHeader;
        }

        /// <summary>
        /// Another public request-taking asynchronous member. ItemPath, DataSourceName and the
        /// credentials all have to be set on the request object by the caller.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.TestConnectForItemDataSourceResponse> TestConnectForItemDataSourceAsync(ReportServer.TestConnectForItemDataSourceRequest request)
        {
            return base.Channel.TestConnectForItemDataSourceAsync(request);
        }

        /// <summary>
        /// Explicit member for creating a role. Its response is reduced to the header by the
        /// wrapper.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.CreateRoleResponse ReportServer.ReportingService2010Soap.CreateRole(ReportServer.CreateRoleRequest request)
        {
            return base.Channel.CreateRole(request);
        }

        /// <summary>
        /// Name, Description and TaskIDs each become a field of the request. The task ID array is
        /// passed unchanged, so any duplicates or ordering reach the server as given.
        /// </summary>
        public ReportServer.ServerInfoHeader CreateRole(ReportServer.TrustedUserHeader TrustedUserHeader, string Name, string Description, string[] TaskIDs)
        {
            ReportServer.CreateRoleRequest inValue = new ReportServer.CreateRoleRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Name = Name;
            inValue.Description = Description;
            inValue.TaskIDs = TaskIDs;
            // The response is read only for its header, so success means this call returned
            // without throwing.
            ReportServer.CreateRoleResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).CreateRole(inValue);
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.CreateRoleResponse> ReportServer.ReportingService2010Soap.CreateRoleAsync(ReportServer.CreateRoleRequest request)
        {
            return base.Channel.CreateRoleAsync(request);
        }

        /// <summary>
        /// Asynchronous form of role creation. It builds the identical request and hands back the
        /// channel's task unawaited.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.CreateRoleResponse> CreateRoleAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string Name, string Description, string[] TaskIDs)
        {
            ReportServer.CreateRoleRequest inValue = new ReportServer.CreateRoleRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Name = Name;
            inValue.Description = Description;
            inValue.TaskIDs = TaskIDs;
            return ((ReportServer.ReportingService2010Soap)(this)).CreateRoleAsync(inValue);
        }

        /// <summary>
        /// Explicit member for updating a role. It takes the same request shape as creation but a
        /// different contract operation.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.SetRolePropertiesResponse ReportServer.ReportingService2010Soap.SetRoleProperties(ReportServer.SetRolePropertiesRequest request)
        {
            return base.Channel.SetRoleProperties(request);
        }

        /// <summary>
        /// Takes the same four inputs as CreateRole and fills the request in the same way. Only the
        /// contract operation called and the request and response types differ.
        /// </summary>
        public ReportServer.ServerInfoHeader SetRoleProperties(ReportServer.TrustedUserHeader TrustedUserHeader, string Name, string Description, string[] TaskIDs)
        {
            ReportServer.SetRolePropertiesRequest inValue = new ReportServer.SetRolePropertiesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Name = Name;
            inValue.Description = Description;
            inValue.TaskIDs = TaskIDs;
            ReportServer.SetRolePropertiesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).SetRoleProperties(inValue);
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.SetRolePropertiesResponse> ReportServer.ReportingService2010Soap.SetRolePropertiesAsync(ReportServer.SetRolePropertiesRequest request)
        {
            return base.Channel.SetRolePropertiesAsync(request);
        }

        /// <summary>
        /// Asynchronous form of the update. As with the other task-returning overloads, the caller
        /// inspects the response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.SetRolePropertiesResponse> SetRolePropertiesAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string Name, string Description, string[] TaskIDs)
        {
            ReportServer.SetRolePropertiesRequest inValue = new ReportServer.SetRolePropertiesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Name = Name;
            inValue.Description = Description;
            inValue.TaskIDs = TaskIDs;
            return ((ReportServer.ReportingService2010Soap)(this)).SetRolePropertiesAsync(inValue);
        }

        /// <summary>
        /// Explicit member for reading a role. The response carries the task IDs and description
        /// that the wrapper splits into out values.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.GetRolePropertiesResponse ReportServer.ReportingService2010Soap.GetRoleProperties(ReportServer.GetRolePropertiesRequest request)
        {
            return base.Channel.GetRoleProperties(request);
        }

        /// <summary>
        /// SiteUrl is sent along with the role name. Two out values come back, the task IDs and the
        /// description, both assigned before the header is returned.
        /// </summary>
        public ReportServer.ServerInfoHeader GetRoleProperties(ReportServer.TrustedUserHeader TrustedUserHeader, string Name, string SiteUrl, out string[] TaskIDs, out string Description)
        {
            ReportServer.GetRolePropertiesRequest inValue = new ReportServer.GetRolePropertiesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Name = Name;
            inValue.SiteUrl = SiteUrl;
            ReportServer.GetRolePropertiesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetRoleProperties(inValue);
            // The task IDs are assigned first and the description second. Order does not matter,
            // because both are plain copies from one response object.
            TaskIDs = retVal.TaskIDs;
            Description = retVal.Description;
            return retVal.ServerInfoHeader;
        }

        /// <summary>
        /// Public, request-taking asynchronous member. Name and SiteUrl go on the request, and
        /// TaskIDs and Description come back inside the response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.GetRolePropertiesResponse> GetRolePropertiesAsync(ReportServer.GetRolePropertiesRequest request)
        {
            return base.Channel.GetRolePropertiesAsync(request);
        }

        /// <summary>
        /// Explicit member for deleting a role by name.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.DeleteRoleResponse ReportServer.ReportingService2010Soap.DeleteRole(ReportServer.DeleteRoleRequest request)
        {
            return base.Channel.DeleteRole(request);
        }

        /// <summary>
        /// Only the role name is needed. The returned header is the sole sign of completion, and a
        /// failed deletion appears as an exception from the channel.
        /// </summary>
        public ReportServer.ServerInfoHeader DeleteRole(ReportServer.TrustedUserHeader TrustedUserHeader, string Name)
        {
            ReportServer.DeleteRoleRequest inValue = new ReportServer.DeleteRoleRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Name = Name;
            ReportServer.DeleteRoleResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).DeleteRole(inValue);
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.DeleteRoleResponse> ReportServer.ReportingService2010Soap.DeleteRoleAsync(ReportServer.DeleteRoleRequest request)
        {
            return base.Channel.DeleteRoleAsync(request);
        }

        /// <summary>
        /// Asynchronous deletion. The task's response carries the header that the synchronous form
        /// returns directly.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.DeleteRoleResponse> DeleteRoleAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string Name)
        {
            ReportServer.DeleteRoleRequest inValue = new ReportServer.DeleteRoleRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Name = Name;
            return ((ReportServer.ReportingService2010Soap)(this)).DeleteRoleAsync(inValue);
        }

        /// <summary>
        /// Explicit member for listing roles within a security scope.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.ListRolesResponse ReportServer.ReportingService2010Soap.ListRoles(ReportServer.ListRolesRequest request)
        {
            return base.Channel.ListRoles(request);
        }

        /// <summary>
        /// SecurityScope and SiteUrl pass through unchanged, and the roles array is the only out
        /// value.
        /// </summary>
        public ReportServer.ServerInfoHeader ListRoles(ReportServer.TrustedUserHeader TrustedUserHeader, string SecurityScope, string SiteUrl, out ReportServer.Role[] Roles)
        {
            ReportServer.ListRolesRequest inValue = new ReportServer.ListRolesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.SecurityScope = SecurityScope;
            inValue.SiteUrl = SiteUrl;
            ReportServer.ListRolesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListRoles(inValue);
            // The array is handed out as the response holds it, with no filtering or sorting here.
            Roles = retVal.Roles;
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.ListRolesResponse> ReportServer.ReportingService2010Soap.ListRolesAsync(ReportServer.ListRolesRequest request)
        {
            return base.Channel.ListRolesAsync(request);
        }

        /// <summary>
        /// Asynchronous listing with the same two filter strings. The roles stay in the response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.ListRolesResponse> ListRolesAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string SecurityScope, string SiteUrl)
        {
            ReportServer.ListRolesRequest inValue = new ReportServer.ListRolesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.SecurityScope = SecurityScope;
            inValue.SiteUrl = SiteUrl;
            return ((ReportServer.ReportingService2010Soap)(this)).ListRolesAsync(inValue);
        }

        /// <summary>
        /// Explicit member for listing tasks. In this namespace an unqualified Task names
        /// ReportServer.Task, which is why the asynchronous signatures spell out
        /// System.Threading.Tasks.Task.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.ListTasksResponse ReportServer.ReportingService2010Soap.ListTasks(ReportServer.ListTasksRequest request)
        {
            return base.Channel.ListTasks(request);
        }

        /// <summary>
        /// The out parameter is an array of ReportServer.Task, the service's own type, not a .NET
        /// task. Only SecurityScope narrows the request.
        /// </summary>
        public ReportServer.ServerInfoHeader ListTasks(ReportServer.TrustedUserHeader TrustedUserHeader, string SecurityScope, out ReportServer.Task[] Tasks)
        {
            ReportServer.ListTasksRequest inValue = new ReportServer.ListTasksRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.SecurityScope = SecurityScope;
            ReportServer.ListTasksResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListTasks(inValue);
            // Assigned from the response field as is. A caller gets exactly the array the
            // deserialized response holds.
            Tasks = retVal.Tasks;
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.ListTasksResponse> ReportServer.ReportingService2010Soap.ListTasksAsync(ReportServer.ListTasksRequest request)
        {
            return base.Channel.ListTasksAsync(request);
        }

        /// <summary>
        /// The return type is fully qualified so the compiler binds it to System.Threading.Tasks
        /// and not to the ReportServer.Task type in this namespace.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.ListTasksResponse> ListTasksAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string SecurityScope)
        {
            ReportServer.ListTasksRequest inValue = new ReportServer.ListTasksRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.SecurityScope = SecurityScope;
            return ((ReportServer.ReportingService2010Soap)(this)).ListTasksAsync(inValue);
        }

        /// <summary>
        /// Explicit member for replacing the policies on an item.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.SetPoliciesResponse ReportServer.ReportingService2010Soap.SetPolicies(ReportServer.SetPoliciesRequest request)
        {
            return base.Channel.SetPolicies(request);
        }

        /// <summary>
        /// ItemPath and the Policies array are set on the request as given. Nothing except the
        /// header is read from the reply.
        /// </summary>
        public ReportServer.ServerInfoHeader SetPolicies(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, ReportServer.Policy[] Policies)
        {
            ReportServer.SetPoliciesRequest inValue = new ReportServer.SetPoliciesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.Policies = Policies;
            ReportServer.SetPoliciesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).SetPolicies(inValue);
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.SetPoliciesResponse> ReportServer.ReportingService2010Soap.SetPoliciesAsync(ReportServer.SetPoliciesRequest request)
        {
            return base.Channel.SetPoliciesAsync(request);
        }

        /// <summary>
        /// Asynchronous policy update. It builds the same request and returns the unawaited channel
        /// task.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.SetPoliciesResponse> SetPoliciesAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, ReportServer.Policy[] Policies)
        {
            ReportServer.SetPoliciesRequest inValue = new ReportServer.SetPoliciesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.Policies = Policies;
            return ((ReportServer.ReportingService2010Soap)(this)).SetPoliciesAsync(inValue);
        }

        /// <summary>
        /// Explicit member for reading an item's policies.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.GetPoliciesResponse ReportServer.ReportingService2010Soap.GetPolicies(ReportServer.GetPoliciesRequest request)
        {
            return base.Channel.GetPolicies(request);
        }

        /// <summary>
        /// Besides the policies array, the response carries an InheritParent flag, copied to its
        /// own out parameter so the caller sees both.
        /// </summary>
        public ReportServer.ServerInfoHeader GetPolicies(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, out ReportServer.Policy[] Policies, out bool InheritParent)
        {
            ReportServer.GetPoliciesRequest inValue = new ReportServer.GetPoliciesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            ReportServer.GetPoliciesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetPolicies(inValue);
            Policies = retVal.Policies;
            // InheritParent is a bool, so it always receives a value from the response, unlike the
            // array, which holds whatever reference the response has.
            InheritParent = retVal.InheritParent;
            return retVal.ServerInfoHeader;
        }

        /// <summary>
        /// Public request-taking asynchronous member for reading policies. The caller sets ItemPath
        /// and reads Policies and InheritParent from the response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.GetPoliciesResponse> GetPoliciesAsync(ReportServer.GetPoliciesRequest request)
        {
            return base.Channel.GetPoliciesAsync(request);
        }

        /// <summary>
        /// Explicit member for reading the data source prompts of an item.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.GetItemDataSourcePromptsResponse ReportServer.ReportingService2010Soap.GetItemDataSourcePrompts(ReportServer.GetItemDataSourcePromptsRequest request)
        {
            return base.Channel.GetItemDataSourcePrompts(request);
        }

        /// <summary>
        /// Sends the header and ItemPath. The prompts come back as an out array of DataSourcePrompt
        /// values.
        /// </summary>
        public ReportServer.ServerInfoHeader GetItemDataSourcePrompts(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, out ReportServer.DataSourcePrompt[] DataSourcePrompts)
        {
            ReportServer.GetItemDataSourcePromptsRequest inValue = new ReportServer.GetItemDataSourcePromptsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            ReportServer.GetItemDataSourcePromptsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetItemDataSourcePrompts(inValue);
            DataSourcePrompts = retVal.DataSourcePrompts;
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.GetItemDataSourcePromptsResponse> ReportServer.ReportingService2010Soap.GetItemDataSourcePromptsAsync(ReportServer.GetItemDataSourcePromptsRequest request)
        {
            return base.Channel.GetItemDataSourcePromptsAsync(request);
        }

        /// <summary>
        /// Asynchronous form. The prompts stay in the response because no out parameter exists on a
        /// task-returning method.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.GetItemDataSourcePromptsResponse> GetItemDataSourcePromptsAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath)
        {
            ReportServer.GetItemDataSourcePromptsRequest inValue = new ReportServer.GetItemDataSourcePromptsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            return ((ReportServer.ReportingService2010Soap)(this)).GetItemDataSourcePromptsAsync(inValue);
        }

        /// <summary>
        /// Explicit member for the model generation operation.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.GenerateModelResponse ReportServer.ReportingService2010Soap.GenerateModel(ReportServer.GenerateModelRequest request)
        {
            return base.Channel.GenerateModel(request);
        }

        /// <summary>
        /// Takes DataSource, Model, Parent and a Properties array. Two values come back through out
        /// parameters: the CatalogItem describing the result and an array of Warning entries.
        /// </summary>
        public ReportServer.ServerInfoHeader GenerateModel(ReportServer.TrustedUserHeader TrustedUserHeader, string DataSource, string Model, string Parent, ReportServer.Property[] Properties, out ReportServer.CatalogItem ItemInfo, out ReportServer.Warning[] Warnings)
        {
            ReportServer.GenerateModelRequest inValue = new ReportServer.GenerateModelRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.DataSource = DataSource;
            inValue.Model = Model;
            inValue.Parent = Parent;
            inValue.Properties = Properties;
            // One blocking call. ItemInfo and Warnings both come from this response, so they
            // describe the same request.
            ReportServer.GenerateModelResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GenerateModel(inValue);
            ItemInfo = retVal.ItemInfo;
            // Warnings is copied out even when the call succeeded, so a caller should inspect it
            // rather than treat a normal return as warning-free.
            Warnings = retVal.Warnings;
            return retVal.ServerInfoHeader;
        }

        /// <summary>
        /// Public request-taking asynchronous member. All four inputs and the properties are set on
        /// the request by the caller.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.GenerateModelResponse> GenerateModelAsync(ReportServer.GenerateModelRequest request)
        {
            return base.Channel.GenerateModelAsync(request);
        }

        /// <summary>
        /// Explicit member for reading permissions on one model item.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.GetModelItemPermissionsResponse ReportServer.ReportingService2010Soap.GetModelItemPermissions(ReportServer.GetModelItemPermissionsRequest request)
        {
            return base.Channel.GetModelItemPermissions(request);
        }

        /// <summary>
        /// Model and ModelItemID together identify the item. The permissions come back as a string
        /// array through the out parameter.
        /// </summary>
        public ReportServer.ServerInfoHeader GetModelItemPermissions(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, string ModelItemID, out string[] Permissions)
        {
            ReportServer.GetModelItemPermissionsRequest inValue = new ReportServer.GetModelItemPermissionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Model = Model;
            inValue.ModelItemID = ModelItemID;
            ReportServer.GetModelItemPermissionsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetModelItemPermissions(inValue);
            Permissions = retVal.Permissions;
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.GetModelItemPermissionsResponse> ReportServer.ReportingService2010Soap.GetModelItemPermissionsAsync(ReportServer.GetModelItemPermissionsRequest request)
        {
            return base.Channel.GetModelItemPermissionsAsync(request);
        }

        /// <summary>
        /// Asynchronous form. The Permissions array is read from the completed response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.GetModelItemPermissionsResponse> GetModelItemPermissionsAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, string ModelItemID)
        {
            ReportServer.GetModelItemPermissionsRequest inValue = new ReportServer.GetModelItemPermissionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Model = Model;
            inValue.ModelItemID = ModelItemID;
            return ((ReportServer.ReportingService2010Soap)(this)).GetModelItemPermissionsAsync(inValue);
        }

        /// <summary>
        /// Explicit member for setting policies on a model item.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.SetModelItemPoliciesResponse ReportServer.ReportingService2010Soap.SetModelItemPolicies(ReportServer.SetModelItemPoliciesRequest request)
        {
            return base.Channel.SetModelItemPolicies(request);
        }

        /// <summary>
        /// Model and ModelItemID identify the item, and the Policies array is passed unchanged.
        /// Only the header is returned.
        /// </summary>
        public ReportServer.ServerInfoHeader SetModelItemPolicies(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, string ModelItemID, ReportServer.Policy[] Policies)
        {
            ReportServer.SetModelItemPoliciesRequest inValue = new ReportServer.SetModelItemPoliciesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Model = Model;
            inValue.ModelItemID = ModelItemID;
            inValue.Policies = Policies;
            ReportServer.SetModelItemPoliciesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).SetModelItemPolicies(inValue);
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.SetModelItemPoliciesResponse> ReportServer.ReportingService2010Soap.SetModelItemPoliciesAsync(ReportServer.SetModelItemPoliciesRequest request)
        {
            return base.Channel.SetModelItemPoliciesAsync(request);
        }

        /// <summary>
        /// Asynchronous policy update for a model item, building the same four-field request.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.SetModelItemPoliciesResponse> SetModelItemPoliciesAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, string ModelItemID, ReportServer.Policy[] Policies)
        {
            ReportServer.SetModelItemPoliciesRequest inValue = new ReportServer.SetModelItemPoliciesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Model = Model;
            inValue.ModelItemID = ModelItemID;
            inValue.Policies = Policies;
            return ((ReportServer.ReportingService2010Soap)(this)).SetModelItemPoliciesAsync(inValue);
        }

        /// <summary>
        /// Explicit member for reading policies on a model item.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.GetModelItemPoliciesResponse ReportServer.ReportingService2010Soap.GetModelItemPolicies(ReportServer.GetModelItemPoliciesRequest request)
        {
            return base.Channel.GetModelItemPolicies(request);
        }

        /// <summary>
        /// Mirrors GetPolicies, but the target is named by Model and ModelItemID instead of a path.
        /// Policies and the InheritParent flag come back as out values.
        /// </summary>
        public ReportServer.ServerInfoHeader GetModelItemPolicies(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, string ModelItemID, out ReportServer.Policy[] Policies, out bool InheritParent)
        {
            ReportServer.GetModelItemPoliciesRequest inValue = new ReportServer.GetModelItemPoliciesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Model = Model;
            inValue.ModelItemID = ModelItemID;
            ReportServer.GetModelItemPoliciesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetModelItemPolicies(inValue);
            Policies = retVal.Policies;
            InheritParent = retVal.InheritParent;
            return retVal.ServerInfoHeader;
        }

        /// <summary>
        /// Public request-taking asynchronous member. Model and ModelItemID must be set on the
        /// request, and both results come from the response.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.GetModelItemPoliciesResponse> GetModelItemPoliciesAsync(ReportServer.GetModelItemPoliciesRequest request)
        {
            return base.Channel.GetModelItemPoliciesAsync(request);
        }

        /// <summary>
        /// Explicit member for fetching a model definition for one perspective.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.GetUserModelResponse ReportServer.ReportingService2010Soap.GetUserModel(ReportServer.GetUserModelRequest request)
        {
            return base.Channel.GetUserModel(request);
        }

        /// <summary>
        /// Model and Perspective are sent. The definition returns as a raw byte array, with no
        /// decoding done here, so the caller interprets the bytes.
        /// </summary>
        public ReportServer.ServerInfoHeader GetUserModel(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, string Perspective, out byte[] Definition)
        {
            ReportServer.GetUserModelRequest inValue = new ReportServer.GetUserModelRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Model = Model;
            inValue.Perspective = Perspective;
            ReportServer.GetUserModelResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetUserModel(inValue);
            // The byte array is assigned straight from the response field, without copying.
            Definition = retVal.Definition;
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.GetUserModelResponse> ReportServer.ReportingService2010Soap.GetUserModelAsync(ReportServer.GetUserModelRequest request)
        {
            return base.Channel.GetUserModelAsync(request);
        }

        /// <summary>
        /// Asynchronous form. The Definition bytes stay inside the response the task yields.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.GetUserModelResponse> GetUserModelAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, string Perspective)
        {
            ReportServer.GetUserModelRequest inValue = new ReportServer.GetUserModelRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Model = Model;
            inValue.Perspective = Perspective;
            return ((ReportServer.ReportingService2010Soap)(this)).GetUserModelAsync(inValue);
        }

        /// <summary>
        /// Explicit member for making a model item inherit its parent's security.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.InheritModelItemParentSecurityResponse ReportServer.ReportingService2010Soap.InheritModelItemParentSecurity(ReportServer.InheritModelItemParentSecurityRequest request)
        {
            return base.Channel.InheritModelItemParentSecurity(request);
        }

        /// <summary>
        /// Model and ModelItemID name the item. Nothing but the header is read back, so success
        /// shows only as a normal return.
        /// </summary>
        public ReportServer.ServerInfoHeader InheritModelItemParentSecurity(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, string ModelItemID)
        {
            ReportServer.InheritModelItemParentSecurityRequest inValue = new ReportServer.InheritModelItemParentSecurityRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Model = Model;
            inValue.ModelItemID = ModelItemID;
            ReportServer.InheritModelItemParentSecurityResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).InheritModelItemParentSecurity(inValue);
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.InheritModelItemParentSecurityResponse> ReportServer.ReportingService2010Soap.InheritModelItemParentSecurityAsync(ReportServer.InheritModelItemParentSecurityRequest request)
        {
            return base.Channel.InheritModelItemParentSecurityAsync(request);
        }

        /// <summary>
        /// Asynchronous form with the same two identifying strings. It returns the pending task
        /// unawaited.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.InheritModelItemParentSecurityResponse> InheritModelItemParentSecurityAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, string ModelItemID)
        {
            ReportServer.InheritModelItemParentSecurityRequest inValue = new ReportServer.InheritModelItemParentSecurityRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Model = Model;
            inValue.ModelItemID = ModelItemID;
            return ((ReportServer.ReportingService2010Soap)(this)).InheritModelItemParentSecurityAsync(inValue);
        }

        /// <summary>
        /// Explicit member for setting drillthrough reports on a model. Like the other explicit
        /// members, it is reached only through the contract interface.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReportServer.SetModelDrillthroughReportsResponse ReportServer.ReportingService2010Soap.SetModelDrillthroughReports(ReportServer.SetModelDrillthroughReportsRequest request)
        {
            // The request goes to the channel unchanged and the full response is returned, with
            // any fault passed on to the caller.
            return base.Channel.SetModelDrillthroughReports(request);
        }
    }
}

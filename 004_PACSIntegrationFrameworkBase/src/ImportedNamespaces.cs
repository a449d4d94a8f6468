// The calls import PACSIntegrationFramework.Interfaces and CommonLib.ControlFramework; none of the
// types they use lives there and nothing else declares them, so both namespaces are declared here
// empty for those using directives.
namespace PACSIntegrationFramework.Interfaces
{
}

namespace CommonLib.ControlFramework
{
}

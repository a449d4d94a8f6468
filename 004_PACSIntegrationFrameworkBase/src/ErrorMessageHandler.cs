/*
 * Declares a callback signature that receives one error message string.
 */
using System.ComponentModel.Composition;

namespace PACSIntegrationFramework.Base
{
    public delegate void ErrorMessageHandler(string aErrorMessage);

}

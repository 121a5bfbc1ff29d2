#pragma warning disable 1591

namespace GARDANIA.RegoCheck.Common {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetRegistrationStatusClient : System.ServiceModel.ClientBase<GARDANIA.RegoCheck.Common.GetRegistrationStatus>, GARDANIA.RegoCheck.Common.GetRegistrationStatus {
        
        public GetRegistrationStatusClient() {
        }
        
        public GetRegistrationStatusClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GetRegistrationStatusClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GetRegistrationStatusClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GetRegistrationStatusClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GARDANIA.RegoCheck.Common.executeResponse GARDANIA.RegoCheck.Common.GetRegistrationStatus.execute(GARDANIA.RegoCheck.Common.executeRequest request) {
            return base.Channel.execute(request);
        }
        
        public GARDANIA.RegoCheck.Common.GetRegistrationStatusResponse execute(GARDANIA.RegoCheck.Common.GetRegistrationStatusRequest GetRegistrationStatusexecuteRequest1) {
            GARDANIA.RegoCheck.Common.executeRequest inValue = new GARDANIA.RegoCheck.Common.executeRequest();
            inValue.GetRegistrationStatusexecuteRequest1 = GetRegistrationStatusexecuteRequest1;
            GARDANIA.RegoCheck.Common.executeResponse retVal = ((GARDANIA.RegoCheck.Common.GetRegistrationStatus)(this)).execute(inValue);
            return retVal.GetRegistrationStatusexecuteResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GARDANIA.RegoCheck.Common.executeResponse> GARDANIA.RegoCheck.Common.GetRegistrationStatus.executeAsync(GARDANIA.RegoCheck.Common.executeRequest request) {
            return base.Channel.executeAsync(request);
        }
        
        public System.Threading.Tasks.Task<GARDANIA.RegoCheck.Common.executeResponse> executeAsync(GARDANIA.RegoCheck.Common.GetRegistrationStatusRequest GetRegistrationStatusexecuteRequest1) {
            GARDANIA.RegoCheck.Common.executeRequest inValue = new GARDANIA.RegoCheck.Common.executeRequest();
            inValue.GetRegistrationStatusexecuteRequest1 = GetRegistrationStatusexecuteRequest1;
            return ((GARDANIA.RegoCheck.Common.GetRegistrationStatus)(this)).executeAsync(inValue);
        }
    }
}
#pragma warning restore 1591

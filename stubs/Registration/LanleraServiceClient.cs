/*
 * Stand-in for the maker's registration web service client (lanleRaRegistrationService), which
 * the engine calls from CrmAccountInformation (account and licence look-up) and CustomerFeedback.
 * The registration server cannot be had here, so this client always refuses: every call throws a
 * CommunicationException and nothing is sent anywhere. Registration and licence checks therefore
 * stay in force (an account look-up ends with ErrorNumber 1).
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace lanleRa.PelroTec.Engine.lanleRaRegistrationService
{
    public class LanleraServiceClient
    {
        private readonly EndpointAddress _remoteAddress;

        public LanleraServiceClient(Binding binding, EndpointAddress remoteAddress)
        {
            _remoteAddress = remoteAddress;
            ClientCredentials = new ClientCredentials();
        }

        public ClientCredentials ClientCredentials { get; private set; }

        public string GetAccountInformation(string accountId, string sqlInstance, string product)
        {
            throw Refuse();
        }

        public string GetAccountInformationByName(string accountName, string sqlInstance, string product)
        {
            throw Refuse();
        }

        public void CustomerFeedback(string feedback)
        {
            throw Refuse();
        }

        // No channel is ever opened, so there is nothing to close or abort.
        public void Close()
        {
        }

        public void Abort()
        {
        }

        private CommunicationException Refuse()
        {
            return new CommunicationException(string.Format("The registration service at {0} refused the request.", _remoteAddress));
        }
    }
}

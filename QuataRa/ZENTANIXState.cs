namespace QuataRa
{
    public class ZENTANIXState
    {
        public Client client;
        public bool Online { get; set; }

        /// <summary>
        /// Offline means the client info request failed or returned nothing; every refresh performs
        /// a blocking network call.
        /// </summary>
        private void SetState()
        {
            client = ServerUtils.GetClientInfo();
            Online = client != null;
        }

        public ZENTANIXState()
        {
            SetState();
        }

        /// <summary>
        /// Refresh the state.
        /// </summary>
        public void Refresh()
        {
            SetState();
        }

        /// <summary>
        /// Refresh the state.
        /// </summary>
        /// <returns>Whether the object is online after refresh.</returns>
        public bool RefreshIfOffline()
        {
            SetState();
            return Online;
        }
    }
}

namespace teacherAssistantServer.Sockets
{
    /// <summary>
    /// ClientIP starts at a fixed address until assigned; name and connection id stay null until
    /// set.
    /// </summary>
    public class ClientModel
    {
        private string _client_name;
        private string _client_ip = "192.168.1.1";
        private string _connectionid;


        public ClientModel()
        {

        }
        public string ClientName
        {
            get { return _client_name; }
            set { _client_name = value; }
        }

        public string ClientIP
        {
            get { return _client_ip; }
            set { _client_ip = value; }
        }
        public string ConnectionId
        {
            get { return _connectionid; }
            set { _connectionid = value; }
        }

    }
}

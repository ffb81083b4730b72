namespace ValteTra.Core.Common
{
    public class ExternalServer
    {
        private string _servernameOrIp;
        private string _importScript;
        private string _exportScript;

        public ExternalServer()
        {
            _servernameOrIp = "";
            _importScript = "";
            _exportScript = "";
        }

        public string ServerName
        {
            get { return _servernameOrIp; }
            set { _servernameOrIp = value; }
        }

        public string ImportScript
        {
            get { return _importScript; }
            set { _importScript = value; }
        }

        public string ExportScript
        {
            get { return _exportScript; }
            set { _exportScript = value; }
        }
    }
}

using ValteTra.Core.Processing;

namespace ValteTra.Core.Graphx
{
    internal class NodeInfo
    {
        public string Path;
        public string Name;

        /// <summary>
        /// Picks the node an item attaches to, by its transport Way; Name is always left empty. Way
        /// matching is case-sensitive.
        /// </summary>
        public static NodeInfo GetByInbound(BaseInOutboundItem inbound)
        {
            NodeInfo info = new NodeInfo();
            info.Path = "";
            info.Name = "";

            switch (inbound.Way)
            {
                //Wenn die Verarbeitung per "EMAIL" oder "HTTP" verläuft,
                //ist der Server, ps. die Ziel-Adresse bzw der Abrufpunkt,
                //für den Eingang im Mittelpunkt interessant.
                case "EMAIL":
                case "HTTP":
                    info.Path = inbound.Server;
                
                    break;

                //Wenn Messages / Files im Local-File-System ausgetauscht werden,
                //ist nicht der Simple-Path interessant, sondern der Outbox-Path...
                case "PATH":
                    info.Path = inbound.Path;
                
                    break;

                // Unrecognized ways use the Way text itself, so all items of such a way share one
                // node.
                default:
                    info.Path = inbound.Way;
                    
                    break;
            }

            return info;
        }
    }
}

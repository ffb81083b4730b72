/*
 * Pairs an XML tag name with an HL7 segment name and two integer positions, all given at
 * construction. The class is visible only inside its assembly.
 */
namespace ValteTra.Core.Storages
{
    class DlWebserverMobileXmlMeta
    {
        public DlWebserverMobileXmlMeta(string xmltagname, string hl7Segment, int pos1, int pos2)
        {
            this.XmlTagName = xmltagname;
            this.SegmentName = hl7Segment;
            this.Pos1 = pos1;
            this.Pos2 = pos2;
        }

        public string XmlTagName { get; set; }
        public string SegmentName { get; set; }

        public int Pos1 { get; set; }
        public int Pos2 { get; set; }

    }
}

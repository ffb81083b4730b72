/*
 * Draws how each inbound connects to the outbounds that reference it by name, using the same
 * TableInbound and TableOutbound relation in two ways. GenerateDotGraph turns the relation into
 * Graphviz DOT text, writes it to a temporary file, runs dot.exe to render a PNG and loads that
 * PNG as an image. GenerateMaglGraph builds an MSAGL Graph in memory instead. Its node ids are "I"
 * plus the inbound Id and "E" plus the outbound Id, and each node carries its data record as
 * UserData.
 */
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.Imaging;
using Microsoft.Msagl.Drawing;
using Microsoft.Msagl.GraphViewerGdi;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace ValteTra.Core.Graphx
{
    public class GraphTool
    {
        /// <summary>
        /// Used only as the working directory of the dot process; the executable path in
        /// GenerateDotGraph is spelled out separately, so both must be changed together.
        /// </summary>
        private const string DotPath = "C:\\Program Files (x86)\\Graphviz2.30\\bin";

        /// <summary>
        /// Both output files get fixed names in this directory, so each call overwrites the
        /// previous graph.gv and graph.png.
        /// </summary>
        private readonly string _tmpPath = MDirectories.Tmp;

        /// <summary>
        /// Emits one edge per inbound/outbound pair, so an inbound with no outbounds never appears.
        /// Node ids are written as angle-bracket DOT ids rather than quoted strings.
        /// </summary>
        private string GetInboundOutboundGraphDotCode()
        {
            var sb = new StringBuilder();
            sb.Append("digraph G {\r\n");
            // No line break follows, which DOT tolerates because statements only need whitespace
            // between them.
            sb.Append("\tnode [fontname=\"Helvetica\"]");

            foreach (var inbound in TableInbound.SelectAll())
            {
                foreach (var outbound in TableOutbound.SelectByInboundName(inbound.Name))
                {
                    sb.AppendFormat("\t<{0}> -> <{1}>;\r\n", inbound.Name, outbound.Id);
                    // The inbound's label statement is repeated for every outbound it has; a later
                    // attribute statement for the same id replaces the earlier one, so the result
                    // is unchanged.
                    sb.AppendFormat("\t<{0}> [label=\"Import: {0}\r\nTyp: {1}:{2}\"]\r\n", inbound.Name, inbound.Way, inbound.MessageTyp);
                    sb.AppendFormat("\t<{0}> [label=\"Einsender: {1}\n{2}:{3}\"]\r\n", outbound.Id, outbound.Institute, outbound.Way, outbound.MessageTyp);
                }
            }

            sb.Append("}\r\n");

            return sb.ToString();
        }

        /// <summary>
        /// Returns null whenever any step throws, so callers must handle a missing image.
        /// </summary>
        public System.Drawing.Image GenerateDotGraph()
        {
            try
            {
                var tmpDotContent = GetInboundOutboundGraphDotCode();

                var outputGvFile = _tmpPath + "\\graph.gv";
                var outputPngFile = _tmpPath + "\\graph.png";

                File.WriteAllText(outputGvFile, tmpDotContent);

                // Output is redirected so that no console window shows. Reading both streams to
                // their end blocks until dot closes them, and only after that is the PNG read.
                var process = new Process();
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.WorkingDirectory = DotPath;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.FileName = @"C:\Program Files (x86)\Graphviz2.30\bin\dot.exe";
                // With Tmp at C:\t this gives -Tpng "C:\t\graph.gv" -o "C:\t\graph.png"; the
                // quotes keep paths that contain spaces intact.
                process.StartInfo.Arguments = "-Tpng \"" + outputGvFile + "\" -o \"" + outputPngFile + "\"";

                process.Start();

                var err = process.StandardError.ReadToEnd();
                var okresult = process.StandardOutput.ReadToEnd();

                Console.WriteLine(err + "\r\n" + okresult);

                return ImageReader.ReadSafeUnlockedImage(outputPngFile);
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
                return null;
            }
        }

        public Graph GenerateMaglGraph()
        {
            var g = new Graph("graph");

            var inbounds = TableInbound.SelectAll();

            foreach(var inbound in inbounds)
            {
                var nodeInfo = NodeInfo.GetByInbound(inbound);
                // AddEdge creates any node id that does not exist yet, so inbounds sharing a
                // server or path share one source node. The FindNode calls below rely on these
                // nodes being created here.
                var edge = g.AddEdge(nodeInfo.Path, "I" + inbound.Id);
                edge.LabelText = inbound.Way + " (" + inbound.Extesion + ")";
                edge.Label.FontSize = 8;
                var inboundNode = g.FindNode("I" + inbound.Id);
                g.FindNode(nodeInfo.Path).LabelText = nodeInfo.Path;

                inboundNode.Attr.Shape = Shape.Ellipse;
                inboundNode.UserData = inbound;
                inboundNode.LabelText = inbound.Name + "\n" + inbound.Way;
                foreach (var outbound in TableOutbound.SelectByInboundName(inbound.Name))
                {
                    // An outbound is passed as a BaseInOutboundItem, so the same Way-based rule
                    // picks its endpoint: Server for EMAIL or HTTP, Path for PATH, otherwise the
                    // Way text.
                    var onodeInfo = NodeInfo.GetByInbound(outbound);

                    g.AddEdge("I" + inbound.Id, "E" + outbound.Id);

                    // An empty endpoint becomes the shared node id "dummy". For example, a PATH
                    // outbound with an empty Path is drawn as E{Id} -> dummy.
                    var oedge = g.AddEdge("E" + outbound.Id, (onodeInfo.Path == "" ? "dummy" : onodeInfo.Path));
                    g.FindNode("E" + outbound.Id).LabelText = "Einsender: '" + outbound.Institute + "'";
                    g.FindNode("E" + outbound.Id).UserData = outbound;
                    g.FindNode("E" + outbound.Id).Attr.FillColor = Color.LightGreen;
                    oedge.LabelText = outbound.MessageTyp + ":" + outbound.Way;
                    oedge.Label.FontSize = 8;
                    
                }
            }

            // Without inbounds the graph would be empty, so a single node whose id is the message
            // text is added for the viewer to show.
            if (!inbounds.Any())
            {
                g.AddNode("Es wurde noch keine Importe definiert!");
            }

            return g;
        }
    }
}

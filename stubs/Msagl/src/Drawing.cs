// Stand-in for Microsoft.Msagl.Drawing (MSAGL's graph model): nodes and edges with their labels
// and drawing attributes.
using System.Collections.Generic;

namespace Microsoft.Msagl.Drawing
{
    public struct Color
    {
        internal Color(byte r, byte g, byte b) : this(255, r, g, b)
        {
        }

        internal Color(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        internal byte A { get; }
        internal byte R { get; }
        internal byte G { get; }
        internal byte B { get; }

        public static Color Black => new Color(0, 0, 0);
        public static Color LightGreen => new Color(144, 238, 144);
        internal static Color Transparent => new Color(0, 255, 255, 255);
    }

    public enum Shape
    {
        Box,
        Ellipse
    }

    public class Label
    {
        internal string Text { get; set; }
        public double FontSize { get; set; } = 12;
    }

    public abstract class AttributeBase
    {
        public Color Color { get; set; } = Color.Black;
        public double LineWidth { get; set; } = 1;
    }

    public class NodeAttr : AttributeBase
    {
        public Shape Shape { get; set; } = Shape.Box;
        public Color FillColor { get; set; } = Color.Transparent;
        public NodeAttr Clone() => (NodeAttr)MemberwiseClone();
    }

    public class EdgeAttr : AttributeBase
    {
        public EdgeAttr Clone() => (EdgeAttr)MemberwiseClone();
    }

    public class Node
    {
        internal Node(string id)
        {
            Label = new Label { Text = id };
        }

        internal Label Label { get; }
        public string LabelText { get => Label.Text; set => Label.Text = value; }
        public NodeAttr Attr { get; set; } = new NodeAttr();
        public object UserData { get; set; }
    }

    public class Edge
    {
        internal Edge(Node source, Node target)
        {
            SourceNode = source;
            TargetNode = target;
        }

        internal Node SourceNode { get; }
        internal Node TargetNode { get; }
        public Label Label { get; } = new Label();
        public string LabelText { get => Label.Text; set => Label.Text = value; }
        public EdgeAttr Attr { get; set; } = new EdgeAttr();
    }

    public class Graph
    {
        private readonly Dictionary<string, Node> _nodes = new Dictionary<string, Node>();
        private readonly List<Edge> _edges = new List<Edge>();

        /// <summary>A graph; the id names it (the viewer does not show it).</summary>
        public Graph(string id)
        {
        }

        internal IEnumerable<Node> Nodes => _nodes.Values;
        internal IEnumerable<Edge> Edges => _edges;

        public Node AddNode(string nodeId)
        {
            if (!_nodes.TryGetValue(nodeId, out var node))
                _nodes[nodeId] = node = new Node(nodeId);
            return node;
        }

        public Node FindNode(string nodeId) => _nodes.TryGetValue(nodeId, out var node) ? node : null;

        /// <summary>Adds an edge; missing end nodes are added.</summary>
        public Edge AddEdge(string source, string target)
        {
            var edge = new Edge(AddNode(source), AddNode(target));
            _edges.Add(edge);
            return edge;
        }
    }
}

// Stand-in for Microsoft.Msagl.GraphViewerGdi (MSAGL's WinForms graph viewer): a plain control
// that draws the graph's nodes in rows, edges as lines, and selects a node on click. Controls[0]
// is the drawing area, Controls[1] the tool bar with the viewer's named buttons.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Msagl.Drawing;
using DColor = System.Drawing.Color;

namespace Microsoft.Msagl.GraphViewerGdi
{
    public class GViewer : UserControl
    {
        private static readonly string[] ButtonNames =
        {
            "zoomin", "zoomout", "zoomModeToggleButton", "pan", "backwardButton", "forwardButton", "save",
            "undoButton", "redoButton", "openButton", "print", "layoutMethodButton"
        };

        private readonly Panel _canvas;
        private readonly Dictionary<Node, Rectangle> _boxes = new Dictionary<Node, Rectangle>();
        private Graph _graph;

        public GViewer()
        {
            _canvas = new Panel { Dock = DockStyle.Fill, BackColor = DColor.White };
            _canvas.Paint += (s, e) => DrawGraph(e.Graphics);
            _canvas.MouseClick += (s, e) => Select(_boxes.FirstOrDefault(x => x.Value.Contains(e.Location)).Key);
            var toolBar = new ToolBar { Dock = DockStyle.Top, Appearance = ToolBarAppearance.Flat };
            foreach (var name in ButtonNames)
                toolBar.Buttons.Add(new ToolBarButton(name) { Name = name });
            Controls.Add(_canvas);
            Controls.Add(toolBar);
        }

        public Graph Graph
        {
            get => _graph;
            set
            {
                _graph = value;
                SelectedObject = null;
                _canvas.Invalidate();
            }
        }

        public object SelectedObject { get; private set; }
        public bool SaveInVectorFormatEnabled { get; set; } = true;
        public bool SaveAsMsaglEnabled { get; set; } = true;

        public event EventHandler SelectionChanged;

        public new void Invalidate()
        {
            base.Invalidate();
            _canvas.Invalidate();
        }

        /// <summary>Selects a node or an edge (null clears the selection).</summary>
        private void Select(object drawingObject)
        {
            if (ReferenceEquals(drawingObject, SelectedObject)) return;
            SelectedObject = drawingObject;
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private static DColor ToColor(Msagl.Drawing.Color c) => DColor.FromArgb(c.A, c.R, c.G, c.B);

        private void DrawGraph(Graphics g)
        {
            _boxes.Clear();
            if (_graph == null) return;
            const int width = 160, height = 40, gap = 30;
            var perRow = Math.Max(1, (_canvas.ClientSize.Width - gap) / (width + gap));
            var i = 0;
            foreach (var node in _graph.Nodes)
            {
                _boxes[node] = new Rectangle(gap + (i % perRow) * (width + gap), gap + (i / perRow) * (height + gap), width, height);
                i++;
            }
            foreach (var edge in _graph.Edges)
            {
                var a = _boxes[edge.SourceNode];
                var b = _boxes[edge.TargetNode];
                using (var pen = new Pen(ToColor(edge.Attr.Color), (float)edge.Attr.LineWidth))
                    g.DrawLine(pen, a.X + a.Width / 2, a.Bottom, b.X + b.Width / 2, b.Top);
            }
            foreach (var pair in _boxes)
            {
                var attr = pair.Key.Attr;
                using (var fill = new SolidBrush(ToColor(attr.FillColor)))
                using (var pen = new Pen(ToColor(attr.Color), (float)attr.LineWidth))
                {
                    if (attr.Shape == Shape.Ellipse)
                    {
                        g.FillEllipse(fill, pair.Value);
                        g.DrawEllipse(pen, pair.Value);
                    }
                    else
                    {
                        g.FillRectangle(fill, pair.Value);
                        g.DrawRectangle(pen, pair.Value);
                    }
                }
                TextRenderer.DrawText(g, pair.Key.LabelText, Font, pair.Value, DColor.Black,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
        }
    }
}

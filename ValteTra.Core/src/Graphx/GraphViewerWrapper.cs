/*
 * Wraps an MSAGL GDI graph viewer control. It exposes the viewer's graph, the visibility of its
 * toolbar buttons and its save options, and it highlights whatever the user selects. The
 * constructor creates the viewer and subscribes to its selection event straight away, so
 * highlighting works from the first click. On each selection change, the handler first forwards
 * the event to this wrapper's subscribers. It then restores the attributes of the previously
 * highlighted edge or node, saves a clone of the new selection's attributes, recolors and widens
 * the new selection, and repaints.
 */
using System;
using System.Windows.Forms;
using Microsoft.Msagl.Drawing;

namespace ValteTra.Core.Graphx
{
    public class GraphViewerWrapper
    {
        /// <summary>
        /// Read each time something is selected, so a change affects only later selections, not the
        /// object already highlighted.
        /// </summary>
        public Color HighlightColor { get; set; } = Color.Black;

        /// <summary>
        /// Clone of the selected object's attributes taken before highlighting, used to put the
        /// object back as it was; it only has meaning alongside _selectedObject.
        /// </summary>
        private object _selectedObjectAttr = null;
        private object _selectedObject = null;

        /// <summary>
        /// These fields only record the last value set through the matching property. They start
        /// false and are never read back from the toolbar, so a getter reports false until its
        /// setter runs, whatever the button actually shows.
        /// </summary>
        private bool _layoutMethodButtonVisible = false;
        private bool _printButtonVisible = false;
        private bool _openButtonVisible = false;
        private bool _redoButtonVisible = false;
        private bool _undoButtonVisible = false;
        private bool _saveVisible = false;
        private bool _forwardButtonVisible = false;
        private bool _backwardButtonVisible = false;
        private bool _panVisible = false;
        private bool _zoomModeToggleButtonVisible = false;
        private bool _zoomoutVisible = false;
        private bool _zoominVisible = false;

        public event System.EventHandler SelectionChanged;

        public GraphViewerWrapper()
        {
            GViewer = new Microsoft.Msagl.GraphViewerGdi.GViewer();
            SetSelectionChangedEventHandler();
        }
        public Microsoft.Msagl.GraphViewerGdi.GViewer GViewer { get; private set; }
        public Microsoft.Msagl.Drawing.Graph Graph { get { return GViewer.Graph; } set { GViewer.Graph = value; } }
        /// <summary>
        /// Assumes the toolbar is the viewer's child control at index 1; any other control there
        /// makes the cast throw. Every button with a matching name changes, and a name that matches
        /// no button changes nothing without any error.
        /// </summary>
        private void SetToolbarButtonVisibility(string name, bool visible)
        {
            foreach (ToolBarButton b in ((ToolBar)GViewer.Controls[1]).Buttons)
            {
                if (b.Name == name)
                {
                    b.Visible = visible;
                }
            }
        }

        public bool LayoutMethodButtonVisible
        {
            get { return _layoutMethodButtonVisible; }
            set { _layoutMethodButtonVisible = value; SetToolbarButtonVisibility("layoutMethodButton", value); }
        }

        public bool PrintButtonVisible
        {
            get { return _printButtonVisible; }
            set { _printButtonVisible = value; SetToolbarButtonVisibility("print", value); }
        }

        public bool OpenButtonVisible
        {
            get { return _openButtonVisible; }
            set { _openButtonVisible = value; SetToolbarButtonVisibility("openButton", value); }
        }

        public bool RedoButtonVisible
        {
            get { return _redoButtonVisible; }
            set { _redoButtonVisible = value; SetToolbarButtonVisibility("redoButton", value); }
        }

        public bool UndoButtonVisible
        {
            get { return _undoButtonVisible; }
            set { _undoButtonVisible = value; SetToolbarButtonVisibility("undoButton", value); }
        }

        public bool SaveVisible
        {
            get { return _saveVisible; }
            set { _saveVisible = value; SetToolbarButtonVisibility("save", value); }
        }

        public bool ForwardButtonVisible
        {
            get { return _forwardButtonVisible; }
            set { _forwardButtonVisible = value; SetToolbarButtonVisibility("forwardButton", value); }
        }

        public bool BackwardButtonVisible
        {
            get { return _backwardButtonVisible; }
            set { _backwardButtonVisible = value; SetToolbarButtonVisibility("backwardButton", value); }
        }

        public bool PanVisible
        {
            get { return _panVisible; }
            set { _panVisible = value; SetToolbarButtonVisibility("pan", value); }
        }

        public bool ZoomModeToggleButtonVisible
        {
            get { return _zoomModeToggleButtonVisible; }
            set { _zoomModeToggleButtonVisible = value; SetToolbarButtonVisibility("zoomModeToggleButton", value); }
        }

        public bool ZoomoutVisible
        {
            get { return _zoomoutVisible; }
            set { _zoomoutVisible = value; SetToolbarButtonVisibility("zoomout", value); }
        }

        public bool ZoominVisible
        {
            get { return _zoominVisible; }
            set { _zoominVisible = value; SetToolbarButtonVisibility("zoomin", value); }
        }
        /// <summary>
        /// Passes straight through to the viewer, so unlike the button properties it has no backing
        /// field.
        /// </summary>
        public bool SaveInVectorFormatEnabled
        {
            get { return GViewer.SaveInVectorFormatEnabled; }
            set { GViewer.SaveInVectorFormatEnabled = value; }
        }
        public bool SaveAsMsaglEnabled
        {
            get { return GViewer.SaveAsMsaglEnabled; }
            set { GViewer.SaveAsMsaglEnabled = value; }
        }

        private void SetSelectionChangedEventHandler()
        {
            this.GViewer.SelectionChanged += (s, e) =>
            {
                if (SelectionChanged != null)
                {
                    SelectionChanged(s, e);
                }

                var viewer = s as Microsoft.Msagl.GraphViewerGdi.GViewer;

                // Restores the old attributes before anything else, so that when the selection
                // moves between objects only one object stays highlighted.
                if (_selectedObject != null)
                {
                    if (_selectedObject is Edge)
                    {
                        ((Edge)_selectedObject).Attr = _selectedObjectAttr as EdgeAttr;
                    }
                    else if (_selectedObject is Node)
                    {
                        ((Node)_selectedObject).Attr = _selectedObjectAttr as NodeAttr;
                    }
                    // Cleared so the restore runs once even if nothing new gets selected.
                    _selectedObject = null;
                }

                // When the selection is cleared, only the restore above takes effect.
                if (viewer.SelectedObject != null)
                {
                    _selectedObject = viewer.SelectedObject;
                    if (_selectedObject is Edge _e)
                    {
                        // The clone must be taken before recoloring. For example, a blue edge of
                        // width 1 becomes HighlightColor at width 2 and returns to blue at width 1
                        // on the next selection change.
                        _selectedObjectAttr = _e.Attr.Clone();
                        _e.Attr.Color = HighlightColor;
                        _e.Attr.LineWidth = 2;
                    }
                    else if (_selectedObject is Node _n)
                    {
                        _selectedObjectAttr = (viewer.SelectedObject as Node).Attr.Clone();
                        _n.Attr.Color = HighlightColor;
                        _n.Attr.LineWidth = 2;
                    }
                }

                // Repaints so that both the restored object and the new highlight appear on
                // screen.
                viewer.Invalidate();
            };
        }
    }
}

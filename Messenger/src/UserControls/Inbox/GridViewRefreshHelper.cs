using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;

namespace Messenger.UserControls.Inbox
{
    /// <summary>
    /// Keeps the focused row, the selected rows and the scroll position of a grid view across a
    /// refresh of its data. Rows are recognised by the value of the key field. (Groups keep their
    /// expanded or collapsed state in the view itself, by group value.)
    /// </summary>
    public class GridViewRefreshHelper
    {
        private readonly GridView _view;
        private readonly string _keyFieldName;

        private object _focusedKey;
        private readonly List<object> _selectedKeys = new List<object>();
        private int _topRowIndex;

        public GridViewRefreshHelper(GridView view, string keyFieldName)
        {
            _view = view;
            _keyFieldName = keyFieldName;
        }

        public void SaveViewInfo()
        {
            _focusedKey = _view.FocusedRowHandle >= 0 ? _view.GetRowCellValue(_view.FocusedRowHandle, _keyFieldName) : null;

            _selectedKeys.Clear();
            foreach (var handle in _view.GetSelectedRows())
            {
                if (!_view.IsGroupRow(handle))
                    _selectedKeys.Add(_view.GetRowCellValue(handle, _keyFieldName));
            }

            _topRowIndex = _view.TopRowIndex;
        }

        public void LoadViewInfo()
        {
            // Focus first: moving the focus may change the selection.
            if (_focusedKey != null)
            {
                for (var handle = 0; handle < _view.DataRowCount; handle++)
                    if (_focusedKey.Equals(_view.GetRowCellValue(handle, _keyFieldName)))
                        _view.FocusedRowHandle = handle;
            }

            _view.BeginSelection();
            _view.ClearSelection();
            for (var handle = 0; handle < _view.DataRowCount; handle++)
            {
                if (_selectedKeys.Contains(_view.GetRowCellValue(handle, _keyFieldName)))
                    _view.SelectRow(handle);
            }
            _view.EndSelection();
            _view.TopRowIndex = _topRowIndex;
        }
    }
}

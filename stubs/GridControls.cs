// Stand-in for the client framework's grid (O.BizControl.GridControls, built on DevExpress): a DataGridView that
// shows the rows of a bound list, one column for each browsable property, headed by its DisplayName.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using O.Common.Public;
using O.Common.Skin;

namespace O.BizControl.GridControls
{
    public class OGridControl : DataGridView
    {
        private IList list;

        private PropertyDescriptorCollection properties;

        public OGridControl()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.Add("刷新", null, (sender, e) => RefreshData?.Invoke(this, EventArgs.Empty));
        }

        public event EventHandler<EventArgs> RefreshData;

        public BaseView MainView { get; set; }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public Control EmbeddedNavigator { get; } = new Control();

        public bool UseDisabledStatePainter { get; set; }

        public new object DataSource
        {
            get
            {
                return list;
            }
            set
            {
                list = (IList)value;
                properties = ListBindingHelper.GetListItemProperties(list);
                Rows.Clear();
                Columns.Clear();
                foreach (PropertyDescriptor property in properties)
                {
                    if (!property.IsBrowsable)
                        continue;
                    ColumnWidthAttribute width = (ColumnWidthAttribute)property.Attributes[typeof(ColumnWidthAttribute)];
                    Columns.Add(new DataGridViewTextBoxColumn()
                    {
                        Name = property.Name,
                        HeaderText = property.DisplayName,
                        ReadOnly = property.IsReadOnly || IsImageColumn(property.Name),
                        SortMode = DataGridViewColumnSortMode.NotSortable,
                        Width = width == null ? 100 : width.Width
                    });
                }
                RefreshDataSource();
            }
        }

        public void RefreshDataSource()
        {
            while (Rows.Count > list.Count)
                Rows.RemoveAt(Rows.Count - 1);
            if (Rows.Count < list.Count)
                Rows.Add(list.Count - Rows.Count);
            for (int i = 0; i < list.Count; i++)
            {
                foreach (DataGridViewColumn column in Columns)
                    Rows[i].Cells[column.Index].Value = properties[column.Name].GetValue(list[i]);
            }
        }

        internal object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }

        internal bool IsImageColumn(string fieldName)
        {
            return properties[fieldName].Attributes[typeof(CellCustomImageAttribute)] != null;
        }
    }

    public class OGridView : GridView
    {
        private OGridControl gridControl;

        public OGridControl GridControl
        {
            get
            {
                return gridControl;
            }
            set
            {
                gridControl = value;
                gridControl.CellFormatting += GridControl_CellFormatting;
                gridControl.CellClick += GridControl_CellClick;
                gridControl.CellBeginEdit += GridControl_CellBeginEdit;
            }
        }

        public Action RefreshDataAction { get; set; }

        public int SelectedRowsCount
        {
            get
            {
                return GridControl.SelectedRows.Count;
            }
        }

        public event CancelEventHandler ShowingEditor;

        public event EventHandler<ImageCellCustomImageArgs> ImageCellCustomImage;

        public event EventHandler<ImageCellClickEventArgs> ImageCellClick;

        public int[] GetSelectedRows()
        {
            return GridControl.SelectedRows.Cast<DataGridViewRow>().Select(row => row.Index).OrderBy(index => index).ToArray();
        }

        public object GetRow(int rowHandle)
        {
            return GridControl.GetRow(rowHandle);
        }

        public object GetFocusedRow()
        {
            return GridControl.CurrentRow == null ? null : GridControl.GetRow(GridControl.CurrentRow.Index);
        }

        private void GridControl_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            string fieldName = GridControl.Columns[e.ColumnIndex].Name;
            if (e.RowIndex < 0 || !GridControl.IsImageColumn(fieldName))
                return;

            ImageCellCustomImageArgs args = new ImageCellCustomImageArgs(e.RowIndex, fieldName);
            ImageCellCustomImage?.Invoke(this, args);
            if (args.ImageEnum == null && !args.ImageIsNullShowDisplay)
                e.Value = "";
            else
                e.Value = args.DisplayText ?? (args.ImageEnum == null ? e.Value : args.ImageEnum.ToString());
            e.FormattingApplied = true;
        }

        private void GridControl_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && GridControl.IsImageColumn(GridControl.Columns[e.ColumnIndex].Name))
                ImageCellClick?.Invoke(this, new ImageCellClickEventArgs(e.RowIndex, GridControl.Columns[e.ColumnIndex].Name));
        }

        private void GridControl_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            ShowingEditor?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }
    }

    public class ImageCellCustomImageArgs : EventArgs
    {
        public ImageCellCustomImageArgs(int rowHandle, string fieldName)
        {
            RowHandle = rowHandle;
            Column = new GridColumn() { FieldName = fieldName };
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        public OSkinManager.ImageSetEnum? ImageEnum { get; set; }

        public string DisplayText { get; set; }

        public bool ImageIsNullShowDisplay { get; set; } = true;
    }

    public class ImageCellClickEventArgs : EventArgs
    {
        public ImageCellClickEventArgs(int rowHandle, string fieldName)
        {
            RowHandle = rowHandle;
            Column = new GridColumn() { FieldName = fieldName };
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnWidthAttribute : Attribute
    {
        public ColumnWidthAttribute(int width, int minWidth, int maxWidth, bool allowResize)
        {
            Width = width;
        }

        public int Width { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnVisibleAttribute : Attribute
    {
        public ColumnVisibleAttribute(bool visible)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnFontAttribute : Attribute
    {
        public ColumnFontAttribute(bool bold)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnColorAttribute : Attribute
    {
        public ColumnColorAttribute(OSkinManager.ColorSetEnum foreColor, OSkinManager.ColorSetEnum backColor, OSkinManager.ColorSetEnum selectedForeColor, OSkinManager.ColorSetEnum selectedBackColor)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class CellCustomImageAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class CellMoneyDisplayStyleAttribute : Attribute
    {
        public CellMoneyDisplayStyleAttribute(MoneyShowStyle style, int decimals)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class CellNumberDisplayFormatAttribute : Attribute
    {
        public CellNumberDisplayFormatAttribute(NumberDisplayFormat format, string formatString, RoundMode roundMode)
        {
        }
    }
}

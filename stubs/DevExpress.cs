// Stand-in for the DevExpress XtraGrid (commercial, not to be had here): the view types the designer code names.
using System.ComponentModel;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode
    {
        Default,
        ShowAlways,
        Never
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }

        /// <summary>
        /// Empty in this stub, unlike DevExpress, where views hold back updates until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public class GridOptionsView
    {
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class GridView : BaseView
    {
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string FieldName { get; set; }
    }
}

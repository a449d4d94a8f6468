/*
 * Data rows get GridAICategoryElement cells, while every other row kind, such as header or filter
 * rows, keeps the cell type chosen by GridFlagColumn.
 */
using System;
using MainApp.WLFlags.FlageValues;
using CommonLib.FlagValues;
using Telerik.WinControls.UI;
using UILib.Controls;

namespace MainApp.WLFlags.GridColumn
{
    public class GridAICategoryColumn : GridFlagColumn
    {
        public GridAICategoryColumn()
            : base()
        { 
        }

        public GridAICategoryColumn(string fieldName)
            : base(fieldName)
        { 
        }

        public override Type GetCellType(GridViewRowInfo row)
        {
            if (row is GridViewDataRowInfo)
            {
                return typeof(GridAICategoryElement);
            }
            return base.GetCellType(row);
        }

    }
}

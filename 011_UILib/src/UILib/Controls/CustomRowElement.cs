/*
 * Replaces the standard data row's measuring so that, when the grid auto-sizes rows outside Fill
 * mode, each row's height becomes that of its tallest visible cell. The RGridView
 * InMeasureOverride flag stays raised for the whole pass. Throwaway cells are measured, the height
 * is written into the row info, and the vertical scroll range moves by the change.
 */
using System;
using Telerik.WinControls.UI;
using System.Drawing;

namespace UILib.Controls
{
    public class CustomRowElement : GridDataRowElement
    {
        /// <summary>
        /// Reports the stock data row type so theme styles for standard rows apply.
        /// </summary>
        protected override Type ThemeEffectiveType
        {
            get
            {
                return typeof(GridDataRowElement);
            }
        }
        protected override SizeF MeasureOverride(SizeF availableSize)
        {
            if (this.IsDisposed || this.IsDisposing)
                return new SizeF(1, 1);

            try
            {
                if (this.GridControl is RGridView)
                    ((RGridView)this.GridControl).InMeasureOverride = true;

                // Without row auto-sizing, or in Fill mode, the base size is returned; if that
                // base measure throws, the auto-size path below runs instead.
                if (!this.GridControl.AutoSizeRows ||
                    this.GridControl.AutoSizeColumnsMode == GridViewAutoSizeColumnsMode.Fill)
                {

                    try
                    {
                        return (base.MeasureOverride(availableSize));
                    }
                    catch { }
                }

                SizeF _return = new SizeF();

                try
                {
                    _return = base.MeasureOverride(availableSize);
                }
                catch { }


                CellElementProvider _elementProvider = new CellElementProvider(this.TableElement);
                SizeF maxSize = SizeF.Empty;

                foreach (GridViewColumn _column in this.ViewTemplate.Columns)
                {
                    if (IsColumnVisible(_column))
                    {
                        GridDataCellElement _cellElement =
                            _elementProvider.GetElement(_column, this) as GridDataCellElement;
                        if (_cellElement == null)
                            continue;

                        // The cell is attached only while it is measured, then detached and
                        // removed, so the row keeps no extra children.
                        this.Children.Add(_cellElement);

                        if (_cellElement != null)
                        {
                            // Height is unbounded so wrapped content reports its full height.
                            _cellElement.Measure(new SizeF(_column.Width, float.PositiveInfinity));
                            maxSize.Height = Math.Max(maxSize.Height, _cellElement.DesiredSize.Height);
                        }

                        _cellElement.Detach();
                        this.Children.Remove(_cellElement);

                    }
                }
                SizeF _rowSize = this.TableElement.RowScroller.ElementProvider.GetElementSize(this.RowInfo);


                // A RowInfo.Height of -1 falls back to the scroller's current size for the row as
                // the old height.
                int oldHeight = RowInfo.Height == -1 ? (int)_rowSize.Height : RowInfo.Height;

                this.RowInfo.SuspendPropertyNotifications();
                this.RowInfo.Height = (int)maxSize.Height;
                this.RowInfo.ResumePropertyNotifications();

                if (!this.RowInfo.IsPinned)
                {
                    // Pinned rows are skipped. An old height of 20 and a new one of 45 give a diff
                    // of 25, so a scrollbar maximum of 500 becomes 525. With no visible columns
                    // the height becomes 0.
                    int diff = RowInfo.Height - oldHeight;
                    this.TableElement.RowScroller.UpdateScrollRange(this.TableElement.RowScroller.Scrollbar.Maximum + diff, false);
                }
                _return.Height = RowInfo.Height;
                return (_return);
            }
            finally
            {
                if (this.GridControl is RGridView)
                    ((RGridView)this.GridControl).InMeasureOverride = false;
            }

        }
        private bool IsColumnVisible(GridViewColumn column)
        {
            return column.IsVisible;
        }
    }
}

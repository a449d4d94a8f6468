/*
 * Lets the user place circles, squares and triangles and draw freehand lines, arrows and
 * annotations over a background image, then save, reload or export the result. shapeList holds the
 * shapes in drawing order, and pnlCanvas_Paint draws them in that order. The mouse handlers share
 * mCurrShape and mCurrState: hovering picks the topmost shape and chooses Moving or Resizing, a
 * left drag then moves, resizes or extends that shape, and mouse-up releases it. Every edit goes
 * through OnChangesMade, so HasChanges and the ChangesMade event stay in step. LoadShapes falls
 * back to a read-only copy of a stored image when shapes cannot be restored, and Clear All undoes
 * that fallback, while setLegend can replace the tool buttons with a disabled legend.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;
using CommonLib;
using Telerik.WinControls;
using UILib.Controls.DrawingTool.Shapes;
using UILib.Helpers;
using ShapeTypes = UILib.Controls.DrawingTool.Shapes.ShapeTypes;
using UILib.Properties;

namespace UILib.Controls.DrawingTool
{
    /// <summary>
    /// All state lives on the UI thread; mCurrShape and mCurrState carry an interaction from one
    /// mouse event to the next, so handlers must be changed together.
    /// </summary>
    public class DrawingTool : UserControl
    {
        #region Member Variables
        /// <summary>
        /// Shapes in drawing order, so the last entry is painted on top; the hit-testing loops walk
        /// it backwards for the same reason.
        /// </summary>
        private List<Shape> shapeList = new List<Shape>();
        /// <summary>
        /// Read only inside the BackGround setter, so it must be set before the image is assigned
        /// for inversion to take effect.
        /// </summary>
        private bool mIsInverted = false;
        /// <summary>
        /// The three menu flags are read by ConfigureMenuItems, which runs only from the
        /// constructor; changing the properties later does not by itself change menu visibility.
        /// </summary>
        private bool mShowSaveShapeItem = false;
        private bool mShowSaveImageItem = true;
        private bool mShowLoadShapesItem = false;
        private Image mBackGround = null;
        /// <summary>
        /// Created on the canvas in the constructor and released in Dispose; painting itself uses
        /// the Graphics supplied in PaintEventArgs.
        /// </summary>
        private Graphics g;
        /// <summary>
        /// Chosen while hovering (HandleMouseMoveWithoutClick) or when a shape is added
        /// (AddNewShape), and read during a left-button drag to decide between resize, move and
        /// adding points.
        /// </summary>
        private ShapeToolState mCurrState = ShapeToolState.Normal;
        /// <summary>
        /// Shape currently being moved, resized or extended, and also the right-click target for
        /// Delete. While it is null, a left press creates a new shape instead of editing one.
        /// </summary>
        private Shape mCurrShape = null;
        /// <summary>
        /// True while the read-only fallback image from LoadSavedImageAsReadOnly is shown; it lets
        /// Clear All lift ReadOnly and restore mDefaultBackground.
        /// </summary>
        private bool mRecoveredFromLoadShapesError = false;
        /// <summary>
        /// Filled by LoadSavedImageAsReadOnly with the background that was displaced, and given
        /// back and set to null by Clear All.
        /// </summary>
        private Image mDefaultBackground = null; // THe default background image to reset image border to
        /// <summary>
        /// Legend icons built by setLegend; index i belongs to the button named "legendValue[i]",
        /// which is how legendValue_Paint finds it.
        /// </summary>
        private List<Bitmap> BMPs;
        private enum ShapeToolState
        {
            Normal,
            Resizing,
            Moving
        }
        #endregion Member Variable
        #region Constructor
        /// <summary>
        /// The order matters: InitializeComponent creates the controls, localization sets the
        /// button texts, and only then does ConfigureRadioButtons prefix those texts with spaces
        /// for the icons.
        /// </summary>
        public DrawingTool()
        {
            InitializeComponent();
            InitializeLocalization();
            // The canvas must already exist here, which is why this follows InitializeComponent.
            g = pnlCanvas.CreateGraphics();
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Paint is hooked here rather than in InitializeComponent, which only wires the mouse
            // handlers.
            pnlCanvas.Paint += pnlCanvas_Paint;
            SetPanelPropertiesToReduceFlicker();
            ConfigureRadioButtons();
            ConfigureMenuItems();

            // Construction is not a user edit, so the flag starts cleared even though nothing has
            // called OnChangesMade.
            HasChanges = false;

            //6/5/19 - added for annotation note
            txtAnnotation.Visible = false;
            // The annotation text box stays hidden until pnlCanvas_MouseUp opens it at the end of
            // a freshly drawn annotation.
            txtAnnotation.Enabled = false;
        }

        /// <summary>
        /// Must run before ConfigureRadioButtons, because that method prepends spaces to whatever
        /// text is set here.
        /// </summary>
        private void InitializeLocalization()
        {
            this.deleteShapeToolStripMenuItem.Text = Localization.Lang.Delete;
            this.clearAllToolStripMenuItem.Text = Localization.Lang.ClearAll;
            this.saveImageToolStripMenuItem.Text = Localization.Lang.SaveImage;
            this.saveShapesToolStripMenuItem.Text = Localization.Lang.SaveShapes;
            this.loadShapesToolStripMenuItem.Text = Localization.Lang.LoadShapes;
            this.rbLine.Text = Localization.Lang.Scar;
            this.rbTriangle.Text = Localization.Lang.PalpableMass;
            this.rbSquare.Text = Localization.Lang.Pain;
            this.rbCircle.Text = Localization.Lang.Mole;
            this.rbArrow.Text = Localization.Lang.Arrow;
            this.rbAnnotate.Text = Localization.Lang.Annotate;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Takes effect only on the next BackGround assignment, which inverts the image and flags
        /// every shape through SetInverted.
        /// </summary>
        public bool IsInverted
        {
            get => mIsInverted;
            set => mIsInverted = value;
        }
        #endregion Properties

        #region Events
        /// <summary>
        /// The flag is set before the event fires, so handlers reading HasChanges already see true.
        /// </summary>
        public void OnChangesMade()
        {
            HasChanges = true;
            ChangesMade?.Invoke(this, new System.EventArgs());
        }

        public event EventHandler ChangesMade;
        #endregion Events

        /// <summary>
        /// SetStyle is protected on Control, so it is reached by reflection; double buffering keeps
        /// the many partial invalidations during drags from flickering. If the method is not found
        /// the panel keeps its default styles.
        /// </summary>
        private void SetPanelPropertiesToReduceFlicker()
        {
            MethodInfo method = pnlCanvas.GetType().GetMethod("SetStyle", BindingFlags.Instance | BindingFlags.NonPublic);

            if (method != null)
                method.Invoke(pnlCanvas, new object[] { ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true });
        }

        /// <summary>
        /// When true, mouse edits, shape creation and Delete are ignored, and Clear All is allowed
        /// only while recovering from a failed shape load.
        /// </summary>
        public bool ReadOnly
        {
            get;
            set;
        }

        #region Special Background Image Handling, inverting for the back image (not support currently)
        /// <summary>
        /// Returns a new bitmap drawn through a color matrix and leaves aImage untouched; the
        /// caller decides what to dispose.
        /// </summary>
        private Image InvertImage(Image aImage)
        {
            // Create ImageAttributes for specifying a custom conversion when
            // drawing image.
            System.Drawing.Imaging.ImageAttributes ImageAttributes = new System.Drawing.Imaging.ImageAttributes();

            // Create color matrix to invert the colors of the image
            System.Drawing.Imaging.ColorMatrix ColorMatrix = new System.Drawing.Imaging.ColorMatrix(new float[][]
                {
                    new float[] { -1, 0, 0, 0, 0 },
                    new float[] { 0, -1, 0, 0, 0 },
                    new float[] {0, 0, -1, 0, 0},
                    new float[] {0, 0, 0, 1, 0},
                    new float[] {1, 1, 1, 0, 1},
                    new float[] {1, 1, 1, 0, 1}
                });

            // Associate color matrix with image
            ImageAttributes.SetColorMatrix(ColorMatrix);

            // Create new image and graphics for it
            Image NewImage = new Bitmap(aImage, aImage.Width, aImage.Height);
            using (Graphics graphics = Graphics.FromImage(NewImage))
            {
                graphics.InterpolationMode = InterpolationMode.Bicubic;
                graphics.CompositingQuality = CompositingQuality.HighSpeed;
                //Draw color-inverted source image to
                //graphics which in turn draws to NewImage
                graphics.DrawImage(aImage,
                                    new Rectangle(0, 0, aImage.Width, aImage.Height),
                                    0,
                                    0,
                                    aImage.Width,
                                    aImage.Height,
                                    GraphicsUnit.Pixel,
                                    ImageAttributes);
            }
            return NewImage;
        }
        #endregion Special Background Image Handling

        #region Configuration
        /// <summary>
        /// Hides the image item when mShowSaveImageItem is false and hides the save and load shape
        /// items when mShowSaveShapeItem is false.
        /// </summary>
        private void ConfigureMenuItems()
        {
            if (!mShowSaveImageItem)
                saveImageToolStripMenuItem.Visible = false;
            if (!mShowSaveShapeItem)
                saveShapesToolStripMenuItem.Visible = false;
            if (!mShowSaveShapeItem)
                loadShapesToolStripMenuItem.Visible = false;
        }

        /// <summary>
        /// Changes only the stored flag; menu visibility is decided once, in the constructor.
        /// </summary>
        public bool ShowSaveShapeItem
        {
            get
            {
                return mShowSaveShapeItem;
            }
            set
            {
                mShowSaveShapeItem = value;
            }
        }
        public bool ShowSaveImageItem
        {
            get
            {
                return mShowSaveImageItem;
            }
            set
            {
                mShowSaveImageItem = value;
            }
        }

        public bool ShowLoadShapesItem
        {
            get
            {
                return mShowLoadShapesItem;
            }
            set
            {
                mShowLoadShapesItem = value;
            }
        }
        /// <summary>
        /// Three leading spaces reserve room for the icon that the Paint handlers draw over each
        /// button. The extra margin sits on the right for right-to-left layouts and on the left
        /// otherwise; rbCircle keeps its default margin.
        /// </summary>
        private void ConfigureRadioButtons()
        {
            // Format the text appropriately for the right-to-left configuration. This is set by the CtrHelper.MasterRightToLeft from the calling window.
            // We add a margin to leave enough space to display the shape icon...
            if (CtrHelper.MasterRightToLeft == RightToLeft.Yes)
            {
                this.rbCircle.Text = "   " + rbCircle.Text;
                this.rbSquare.Text = "   " + rbSquare.Text;
                this.rbSquare.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
                this.rbTriangle.Text = "   " + rbTriangle.Text;
                this.rbTriangle.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
                this.rbLine.Text = "   " + rbLine.Text;
                this.rbLine.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
                this.rbArrow.Text = "   " + rbArrow.Text;
                this.rbArrow.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
                this.rbAnnotate.Text = "   " + rbAnnotate.Text;
                this.rbAnnotate.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            }
            else
            {
                this.rbCircle.Text = "   " + rbCircle.Text;
                this.rbSquare.Text = "   " + rbSquare.Text;
                this.rbSquare.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
                this.rbTriangle.Text = "   " + rbTriangle.Text;
                this.rbTriangle.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
                this.rbLine.Text = "   " + rbLine.Text;
                this.rbLine.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
                this.rbArrow.Text = "   " + rbArrow.Text;
                this.rbArrow.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
                this.rbAnnotate.Text = "   " + rbAnnotate.Text;
                this.rbAnnotate.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            }
            // These handlers draw the icons, so the icons appear only on buttons that have been
            // through this method.
            this.rbCircle.Paint += rbCircle_Paint;
            this.rbSquare.Paint += rbSquare_Paint;
            this.rbTriangle.Paint += rbTriangle_Paint;
            this.rbLine.Paint += rbLine_Paint;
            this.rbArrow.Paint += rbArrow_Paint;
            this.rbAnnotate.Paint += rbAnnotate_Paint;
        }

        /// <summary>
        /// A new Annotation is built on every paint and thrown away afterwards, so nothing here
        /// touches shapeList. Ten points form a short diagonal from (15,5) to (24,14) in
        /// left-to-right mode.
        /// </summary>
        private void rbAnnotate_Paint(object sender, PaintEventArgs e)
        {
            if (e.Graphics.SmoothingMode != System.Drawing.Drawing2D.SmoothingMode.AntiAlias)
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            Annotation shape = getShape(ShapeTypes.Annotation) as Annotation;
            shape.UseIconMode = true;

            if (CtrHelper.MasterRightToLeft == RightToLeft.Yes)
            {
                for (int i = 0; i < 10; i++)
                {
                    // Mirrors the diagonal from the right edge: for a button 80 wide, i = 0 gives
                    // x = 80 - 15 - 11 = 54 and i = 9 gives x = 45.
                    shape.AddPoint(new Point(rbAnnotate.Size.Width - (15 + i) - 11, 5 + i));
                }
            }
            else
            {
                for (int i = 0; i < 10; i++)
                {
                    shape.AddPoint(new Point(15 + i, 5 + i));
                }
            }

            shape.Draw(e.Graphics);
        }
        
        /// <summary>
        /// Same pattern as the annotation icon but with a small arrow; the right-to-left offset
        /// here is 2 instead of 11.
        /// </summary>
        private void rbArrow_Paint(object sender, PaintEventArgs e)
        {
            if (e.Graphics.SmoothingMode != System.Drawing.Drawing2D.SmoothingMode.AntiAlias)
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            Arrow shape = getShape(ShapeTypes.Arrow) as Arrow;
            shape.UseSmallArrow = true;

            if (CtrHelper.MasterRightToLeft == RightToLeft.Yes)
            {
                for (int i = 0; i < 10; i++)
                {
                    shape.AddPoint(new Point(rbArrow.Size.Width - (15 + i) - 2, 5 + i));
                }
            }
            else
            {
                for (int i = 0; i < 10; i++)
                {
                    shape.AddPoint(new Point(15 + i, 5 + i));
                }
            }
       
            shape.Draw(e.Graphics);
        }

        /// <summary>
        /// Draws the scar icon as a ten-point diagonal stroke using the Lines shape in scar icon
        /// mode.
        /// </summary>
        private void rbLine_Paint(object sender, PaintEventArgs e)
        {
            if (e.Graphics.SmoothingMode != System.Drawing.Drawing2D.SmoothingMode.AntiAlias)
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            Lines shape = getShape(ShapeTypes.Line) as Lines;
            shape.UseScarIconMode = true;

            if (CtrHelper.MasterRightToLeft == RightToLeft.Yes)
            {
                for (int i = 0; i < 10; i++)
                {
                    shape.AddPoint(new Point(rbLine.Size.Width - (15 + i) - 2, 5 + i));
                }
            }
            else
            {
                for (int i = 0; i < 10; i++)
                {
                    shape.AddPoint(new Point(15 + i, 5 + i));
                }
            }

            shape.Draw(e.Graphics);
        }

        /// <summary>
        /// The fixed-size shapes are drawn as a 10x10 icon centred at (20,9). In right-to-left mode
        /// the centre moves to Width - 22, so a button 90 wide gets x = 68.
        /// </summary>
        private void rbTriangle_Paint(object sender, PaintEventArgs e)
        {
            if (e.Graphics.SmoothingMode != System.Drawing.Drawing2D.SmoothingMode.AntiAlias)
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            Shape shape = getShape(ShapeTypes.Triangle);
            shape.size = new Size(10, 10);

            if (CtrHelper.MasterRightToLeft == RightToLeft.Yes)
            {
                shape.center = new Point((rbTriangle.Size.Width - 22), 9);
            }
            else
            {
                shape.center = new Point(20, 9);
            }
           
            shape.Draw(e.Graphics);
        }

        /// <summary>
        /// Same centring rules as the triangle icon.
        /// </summary>
        private void rbSquare_Paint(object sender, PaintEventArgs e)
        {
            if (e.Graphics.SmoothingMode != System.Drawing.Drawing2D.SmoothingMode.AntiAlias)
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            Shape shape = getShape(ShapeTypes.Square);
            shape.size = new Size(10, 10);

            if (CtrHelper.MasterRightToLeft == RightToLeft.Yes)
                shape.center = new Point((rbSquare.Size.Width - 22), 9);
            else
                shape.center = new Point(20, 9);
            shape.Draw(e.Graphics);
        }

        /// <summary>
        /// Same centring rules as the triangle icon; rbCircle has no custom margin, so only the
        /// text prefix makes room for it.
        /// </summary>
        private void rbCircle_Paint(object sender, PaintEventArgs e)
        {
            if (e.Graphics.SmoothingMode != System.Drawing.Drawing2D.SmoothingMode.AntiAlias)
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            Shape shape = getShape(ShapeTypes.Circle);
            shape.size = new Size(10, 10);

            if (CtrHelper.MasterRightToLeft == RightToLeft.Yes)
                shape.center = new Point((rbCircle.Size.Width - 22), 9);
            else
                shape.center = new Point(20, 9);
            shape.Draw(e.Graphics);
        }
        #endregion Configuration

        #region Background Image handling
        /// <summary>
        /// Setting this also resizes the canvas and the whole control to fit the image.
        /// </summary>
        public Image BackGround
        {
            get
            {
                return mBackGround;
            }
            set
            {
                mBackGround = value;
                if (IsInverted)
                {
                    Image old = value;
                    mBackGround = InvertImage(value);
                    // With IsInverted on, the image passed in is disposed and replaced by the
                    // inverted copy, so callers must not keep using their own reference.
                    old.Dispose();
                    SetInverted(true);
                }

                try
                {
                    this.SuspendLayout();
                    pnlCanvas.BackgroundImage = mBackGround;
                    pnlCanvas.BackgroundImageLayout = ImageLayout.Zoom;
                    // A null image clears the panel background but leaves the current sizes
                    // unchanged.
                    if (mBackGround != null)
                    {
                        pnlCanvas.Height = mBackGround.Height;
                        pnlCanvas.Width = mBackGround.Width;
                        this.Width = pnlCanvas.Width;
                        // The control height is the canvas plus the legend row plus both controls'
                        // vertical margins; for example, a 400x200 image with a 23-pixel legend
                        // and 3-pixel margins gives 400 x (200 + 23 + 12) = 400 x 235.
                        this.Height = pnlCanvas.Height + flowLayoutPanel1.Height + pnlCanvas.Margin.Top + pnlCanvas.Margin.Bottom + flowLayoutPanel1.Margin.Top + flowLayoutPanel1.Margin.Bottom;
                    }
                }

                finally
                {
                    // Runs in finally so layout is resumed even if an assignment above throws.
                    this.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Only flags shapes that are already in shapeList; shapes added later keep their own
        /// default.
        /// </summary>
        private void SetInverted(bool aIsInverted = false)
        {
            //Iterate over all the existing shapes and adjust the coordinates
            //Can't just invert the picturebox image because the shapes will still get drawn in the normal way
            foreach (Shape shape in shapeList)
            {
                shape.IsInvertedImage = aIsInverted;
            }
        }
        #endregion Background Image handling

        #region Mouse Events
        /// <summary>
        /// Shapes are drawn in list order, so later shapes cover earlier ones.
        /// </summary>
        private void pnlCanvas_Paint(object sender, PaintEventArgs e)
        {
            if (e.Graphics.SmoothingMode != System.Drawing.Drawing2D.SmoothingMode.AntiAlias)
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            foreach (Shape shape in shapeList)
            {
                shape.Draw(e.Graphics);
            }
        }
        /// <summary>
        /// Allow the user to drag and resize currently selected shape
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            // Read-only mode leaves both the drag and the hover logic inactive, so the cursor and
            // state never change.
            if (ReadOnly) return;

            // Left drags edit mCurrShape; with no button pressed the handler only does hover
            // detection. Other buttons are ignored.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                HandleMouseMoveWithLeftClick(e.Location);
            }
            else if (e.Button == MouseButtons.None)
            {
                HandleMouseMoveWithoutClick(e.Location);

            }
        }

        /// <summary>
        /// Finds the topmost shape under the cursor and decides whether a following left drag
        /// resizes it, moves it, or does nothing.
        /// </summary>
        private void HandleMouseMoveWithoutClick(Point aMouseLocation)
        {
            Edge edge = Edge.None;
            Shape shapeOver = null;

            //Iterate over shapes in reverse order because they are draw in order and shapeList is zero based list,
            //meaning we must check the most recently drawn shapes first
            for (int i = shapeList.Count - 1; i >= 0; i--)
            {
                // The loop stops at the first shape whose edge or body is hit, so a shape
                // underneath is never chosen while a higher one matches.
                Shape shape = shapeList[i];
                //Check which edge the cursor is over for resizes
                edge = shape.IsOverEdge(aMouseLocation);
                //Next check of the pointer is over the shape
                if (shape.ContainsPoint(aMouseLocation))
                {
                    shapeOver = shape;
                    mCurrShape = shape;
                }
                //Also check if the edge is being resized
                if (edge != Edge.None)
                {
                    mCurrShape = shape;
                }
                //No need to continue checks if already found a match
                if ((shapeOver != null) || edge != Edge.None)
                    break;
            }
            //Set appropriate cursor and state based on check results
            if ((edge == Edge.Horizontal) || (edge == Edge.Vertical))
            {
                // An edge hit on a shape that cannot be resized falls through to the body check
                // below, so it may still become a move.
                if (mCurrShape.IsResizeable)
                {
                    Cursor.Current = Cursors.SizeAll;
                    mCurrState = ShapeToolState.Resizing;
                    return;
                }
            }
            // Over a shape that is not moveable, the hand cursor is shown but mCurrState keeps its
            // previous value.
            if (shapeOver != null)
            {
                Cursor.Current = Cursors.Hand;
                if (shapeOver.IsMoveable)
                {
                    mCurrState = ShapeToolState.Moving;
                }
            }
            else
            {
                // Not over anything: the selection is dropped, so a left press here adds a new
                // shape.
                mCurrShape = null;
                Cursor.Current = Cursors.Default;
                mCurrState = ShapeToolState.Normal;
            }
        }

        /// <summary>
        /// Acts only on the shape chosen while hovering or just added by the mouse-down; a drag
        /// that starts over empty canvas while no shape is selected does nothing.
        /// </summary>
        private void HandleMouseMoveWithLeftClick(Point aMouseLocation)
        {
            //If currently in edit mode for some shape, sizing/moving that shape
            if (mCurrShape != null)
            {
                if (mCurrState == ShapeToolState.Resizing)
                {
                    DoResizeShapeOnMouseMove(aMouseLocation);
                    OnChangesMade();
                }
                else if (mCurrState == ShapeToolState.Moving)
                {
                    //2/9/21: UIPRJ-34, TFS 13440: The canvas does not erase behind the mole image and key being dragged...
                    // This is a hack to add a bit of size to the invalidated region
                    int xtrasize = PointHelper.DistanceBetweenPoints(mCurrShape.center, aMouseLocation);
                    // Keeps the old centre so the area the shape is leaving can be repainted.
                    Point oldcenter = mCurrShape.center;

                    // Moving places the shape's centre exactly under the cursor, so the shape
                    // jumps to it rather than keeping the grab offset.
                    mCurrShape.center = aMouseLocation;
                    OnChangesMade();
                    // Repaints from the old top-left, padded by the distance moved plus 2. For a
                    // 20x20 shape at (50,50) and a move distance of 10, the rectangle starts at
                    // (40,40) and is 32x32.
                    pnlCanvas.Invalidate(new Rectangle(
                        new Point(oldcenter.X - mCurrShape.size.Width / 2, oldcenter.Y - mCurrShape.size.Height / 2),
                        new Size(mCurrShape.size.Width + xtrasize + 2, mCurrShape.size.Height + xtrasize + 2)));


                }
                else
                {
                    // In Normal state only freehand shapes react: each move appends the cursor
                    // position as a new point, and the whole canvas is repainted.
                    if (mCurrShape is Lines)
                    {
                        ((Lines)mCurrShape).AddPoint(aMouseLocation);
                        pnlCanvas.Invalidate();
                    }
                    if (mCurrShape is Arrow)
                    {
                        ((Arrow)mCurrShape).AddPoint(aMouseLocation);
                        pnlCanvas.Invalidate();
                    }
                    if (mCurrShape is Annotation)
                    {
                        ((Annotation)mCurrShape).AddPoint(aMouseLocation);
                        pnlCanvas.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Perform the actual resizing of a shape found at the provided mouse position.
        /// </summary>
        /// <param name="aMousePos"></param>
        private void DoResizeShapeOnMouseMove(Point aMousePos)
        {
            // New size = minSize + the distance from the centre on both axes; for a 10x10 minimum
            // and a distance of 15, the shape becomes 25x25, so it always stays square-grown
            // around its centre.
            if (ReadOnly) return;
            //Calculate the distance between the mouse position and the center of the shape
            int size = PointHelper.DistanceBetweenPoints(aMousePos, mCurrShape.center);
            //Set new shape size as minimum size + the distance between the current mouse position and the shape center
            Size newShapeSize = new Size(mCurrShape.minSize.Width + size, mCurrShape.minSize.Height + size);
            Size oldSize = mCurrShape.size;
            // Skips the change event and repaint when the mouse moved without changing the
            // computed size.
            if (oldSize != newShapeSize)
            {
                OnChangesMade();
                // When growing, the new bounds contain the old ones, so repainting them is enough;
                // when shrinking, the old, larger bounds are repainted so the leftover edge is
                // erased. The +2 covers the outline.
                bool invalidateOuter = mCurrShape.size.Height < newShapeSize.Height;
                mCurrShape.size = newShapeSize;
                if (invalidateOuter)
                {
                    pnlCanvas.Invalidate(new Rectangle(
                        new Point(mCurrShape.center.X - newShapeSize.Width / 2, mCurrShape.center.Y - newShapeSize.Height / 2),
                        new Size(newShapeSize.Width + 2, newShapeSize.Height + 2)));
                }
                else
                {
                    pnlCanvas.Invalidate(new Rectangle(
                        new Point(mCurrShape.center.X - oldSize.Width / 2, mCurrShape.center.Y - oldSize.Height / 2),
                        new Size(oldSize.Width + 2, oldSize.Height + 2)));
                }
            }
        }
        #endregion Mouse Events

        #region Add Shape
        /// <summary>
        /// Creates a new, unattached shape; it is not added to shapeList. A type outside the
        /// handled cases returns null.
        /// </summary>
        public Shape getShape(ShapeTypes aShapeType)
        {
            Shape shape = null;
            switch (aShapeType)
            {
                case ShapeTypes.Circle:
                    shape = new UILib.Controls.DrawingTool.Shapes.Circle();
                    break;
                case ShapeTypes.Square:
                    shape = new UILib.Controls.DrawingTool.Shapes.Square();
                    break;
                case ShapeTypes.Triangle:
                    shape = new UILib.Controls.DrawingTool.Shapes.Triangle();
                    break;
                case ShapeTypes.Line:
                    shape = new UILib.Controls.DrawingTool.Shapes.Lines();
                    break;
                case ShapeTypes.Arrow:
                    shape = new UILib.Controls.DrawingTool.Shapes.Arrow();
                    break;
                case ShapeTypes.Annotation:
                    shape = new UILib.Controls.DrawingTool.Shapes.Annotation();
                    break;
            }

            return shape;
        }

        /// <summary>
        /// A left press creates a shape only when hover has not already selected one, so pressing
        /// on an existing shape edits it instead.
        /// </summary>
        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            // Taking focus makes an open annotation text box lose focus, which fires
            // txtAnnotation_Leave and stores its note.
            pnlCanvas.Focus();
            // A right press selects the shape under the cursor so the context menu's Delete has a
            // target.
            if (e.Button == MouseButtons.Right)
            {
                SetCurrentShapeFromPoint(e.Location);
            }
            if (e.Button == MouseButtons.Left && mCurrShape == null)
            {
                AddNewShape(e.Location);
                pnlCanvas.Invalidate();
            }

            //6/24/19: Added to help constrain the mouse cursor to stay on the background image, if the background image has been configured...
            if (BackGround != null && !ReadOnly)
            {
                // pnlCanvas.Size is the maximum allowed size for the background image... Currently 422, 239
                double xRatio = (double)BackGround.Width / (double)pnlCanvas.ClientSize.Width;
                // Computes the zoom-fitted image size inside the panel and confines the cursor to
                // it during the drag.
                double yRatio = (double)BackGround.Height / (double)pnlCanvas.ClientSize.Height;
                // The larger ratio is the limiting axis. Example: a 600x200 image in a 300x200
                // panel gives ratios 2 and 1, so ratio 2 and a fitted size of 300x100.
                double ratio = Math.Max(xRatio, yRatio);

                // With the example above, the clip rectangle starts at ((300 - 300) / 2, (200 -
                // 100) / 2) = (0, 50) and measures 300x100 before conversion to screen
                // coordinates; mouse-up releases it.
                int newWidth = (int)(BackGround.Width / ratio);
                int newHeight = (int)(BackGround.Height / ratio);

                // See docs: https://docs.microsoft.com/en-us/dotnet/api/system.windows.forms.cursors.clip?view=netframework-4.8
                Cursor.Clip = pnlCanvas.RectangleToScreen(
                    new Rectangle(
                            (pnlCanvas.Width - newWidth) / 2,
                            (pnlCanvas.Height - newHeight) / 2
                            , pnlCanvas.Width - (pnlCanvas.Width - newWidth)
                            , pnlCanvas.Height - (pnlCanvas.Height - newHeight)
                        )
                    );
            }
        }

        /// <summary>
        /// The first checked tool button decides the shape; if none is checked, as in legend mode
        /// after setLegend unchecks rbCircle, nothing is added.
        /// </summary>
        private void AddNewShape(Point aPoint)
        {
            if (ReadOnly) return;
            if (rbCircle.Checked)
            {
                mCurrShape = getShape(ShapeTypes.Circle);
            }
            else if (rbSquare.Checked)
            {
                mCurrShape = getShape(ShapeTypes.Square);
            }
            else if (rbTriangle.Checked)
            {
                mCurrShape = getShape(ShapeTypes.Triangle);
            }
            else if (rbLine.Checked)
            {
                mCurrShape = getShape(ShapeTypes.Line);
            }
            else if (rbArrow.Checked)
            {
                mCurrShape = getShape(ShapeTypes.Arrow);
            }
            else if (rbAnnotate.Checked)
            {
                mCurrShape = getShape(ShapeTypes.Annotation);
            }

            if (mCurrShape == null) return;

            // The press point becomes the centre, so a fixed shape grows outwards from where the
            // user pressed.
            mCurrShape.center = aPoint;
            shapeList.Add(mCurrShape);
            OnChangesMade();
            // Fixed shapes start in Resizing so the same drag sizes them; freehand shapes start in
            // Normal so the drag appends points through HandleMouseMoveWithLeftClick.
            if (!(mCurrShape is Lines || mCurrShape is Arrow || mCurrShape is Annotation))
            {
                mCurrState = ShapeToolState.Resizing;
            }
            else
            {
                mCurrState = ShapeToolState.Normal;
            }
        }

        /// <summary>
        /// Iterate over the list of shapes and select the most recently drawn shape that contains the point
        /// </summary>
        /// <param name="aPoint"></param>
        private void SetCurrentShapeFromPoint(Point aPoint)
        {
            //Iterate over shapes in reverse order because they are draw in order and shapeList is zero based list,
            //meaning we must check the most recently drawn shapes first
            for (int i = shapeList.Count - 1; i >= 0; i--)
            {
                // If no shape contains the point, mCurrShape keeps whatever hover had selected.
                Shape shape = shapeList[i];
                //Check if the shape contains the point in question
                if (shape.ContainsPoint(aPoint))
                {
                    mCurrShape = shape;
                    break;
                }
            }
        }

        /// <summary>
        /// Ends an interaction: opens the note editor for a newly drawn annotation, releases the
        /// selection and frees the cursor clip.
        /// </summary>
        private void pnlCanvas_MouseUp(Object sender, MouseEventArgs e)
        {
            //6/30/19 - made to be immediate.
            #region Annotation

            if (ReadOnly) return;
            // The editor opens only after a left release on an annotation that has an end point
            // (not the (-1,-1) marker), an empty note and no editor already open.
            if (mCurrShape is Annotation &&
                e.Button == System.Windows.Forms.MouseButtons.Left &&
                    (mCurrShape as Annotation).EndPoint() != new Point(-1, -1) &&
                     (mCurrShape as Annotation).note == string.Empty &&
                    (!txtAnnotation.Visible))
            {
                txtAnnotation.Text = (mCurrShape as Annotation).note;
                txtAnnotation.Location = (mCurrShape as Annotation).EndPoint();
                txtAnnotation.Visible = true;
                txtAnnotation.Enabled = true;
                // The annotation's id is stored in Tag so txtAnnotation_Leave can find the right
                // shape after mCurrShape has been cleared below.
                txtAnnotation.Tag = (mCurrShape as Annotation).id.ToString(); //6/24/19: recognizes by id.
                txtAnnotation.Size = new Size(100, 22);
                txtAnnotation.Focus();
            }
            #endregion
            //7/9/19: Added condition to allow changes when right mouse button is pressed...Assuming to have captured the changes select Load Shapes...
            if (e.Button != MouseButtons.Right)
            {
                // After a right release the selection is kept, since the context menu opened by
                // that click acts on it.
                mCurrShape = null;
                mCurrState = ShapeToolState.Normal;
                pnlCanvas.Invalidate();
            }
            // Releases the clip set in panel1_MouseDown; clearing it when none was set does no
            // harm.
            System.Windows.Forms.Cursor.Clip = Rectangle.Empty;
        }

        #region Annotation

        /// <summary>
        /// Copies the typed text into every annotation whose id matches the Tag set on mouse-up,
        /// then hides and empties the box. Leaving the box with no text stores an empty note.
        /// </summary>
        private void txtAnnotation_Leave(object sender, EventArgs e)
        {
            foreach (Shape shape in shapeList)
            {
                if (shape is Annotation)
                {
                    if ((shape as Annotation).id.ToString() == txtAnnotation.Tag.ToString())
                    {
                        (shape as Annotation).note = txtAnnotation.Text;
                    }
                }
            }
            pnlCanvas.Invalidate();
            txtAnnotation.Text = "";
            txtAnnotation.Visible = false;
            txtAnnotation.Enabled = false;
        }

        #endregion

        #endregion Add Shape

        #region Context Menu Events

        /// <summary>
        /// In read-only mode this works only while the read-only fallback image is shown, and then
        /// it also turns ReadOnly off again.
        /// </summary>
        private void clearAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ReadOnly && !mRecoveredFromLoadShapesError) return;
            if (mRecoveredFromLoadShapesError && ReadOnly)
                ReadOnly = false;
            mRecoveredFromLoadShapesError = false;

            shapeList.Clear();

            // Restores the background that the fallback replaced and disposes the fallback image
            // once it is no longer displayed.
            if (mDefaultBackground != null)
            {
                Image oldBorder = BackGround;
                BackGround = mDefaultBackground;
                mDefaultBackground = null;
                oldBorder.Dispose();
            }
            // Clearing counts as a change even when the list was already empty.
            OnChangesMade();

            pnlCanvas.Invalidate();
        }

        /// <summary>
        /// Removes the shape picked by the last right click or hover; the canvas is repainted as a
        /// whole.
        /// </summary>
        private void deleteShapeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ReadOnly) return;
            if (mCurrShape != null)
            {
                shapeList.Remove(mCurrShape);
                OnChangesMade();
                mCurrShape = null;
                pnlCanvas.Invalidate();
            }
        }

        /// <summary>
        /// Delete needs a selected shape; Clear All is offered when editing is allowed or while
        /// recovering from a failed load.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            deleteShapeToolStripMenuItem.Enabled = (mCurrShape != null);
            clearAllToolStripMenuItem.Enabled = !ReadOnly || mRecoveredFromLoadShapesError;
        }

        /// <summary>
        /// Saves the rendered canvas; a cancelled dialog leaves FileName empty, so nothing is
        /// written.
        /// </summary>
        private void saveImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var dlg = new SaveFileDialog())
            {
                dlg.Filter = ".jpg files (*.jpg)|*.jpg|.bmp files (*.bmp)|*.bmp";
                dlg.ShowDialog();
                if (dlg.FileName != string.Empty)
                {
                    SaveLoad.SaveImageToFile(this.pnlCanvas, dlg.FileName);
                }
                dlg.Dispose();
            }
        }

        /// <summary>
        /// Writes shapeList together with the control's BackgroundImage to a .dat file chosen by
        /// the user.
        /// </summary>
        private void saveShapesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var dlg = new SaveFileDialog())
            {
                dlg.Filter = ".dat files (*.dat)|*.dat";
                dlg.ShowDialog();
                if (dlg.FileName != string.Empty)
                {
                    SaveLoad.SerializeShapesToFile(shapeList, this.BackgroundImage, dlg.FileName);
                }
                dlg.Dispose();
            }
        }

        /// <summary>
        /// Replaces all shapes with those read from the chosen file; it does not call
        /// OnChangesMade, so HasChanges is unchanged.
        /// </summary>
        private void loadShapesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Filter = ".dat files (*.dat)|*.dat";
                dlg.ShowDialog();
                if (dlg.FileName != string.Empty)
                {
                    shapeList.Clear();
                    shapeList.AddRange(SaveLoad.DeserializeShapesFromFile(dlg.FileName, this.BackGround).ToArray());
                    pnlCanvas.Invalidate();
                }
                dlg.Dispose();
            }
        }

        /// <summary>
        /// Loads the saved shapes onto the current background. If the shapes cannot be loaded, or were saved against a different
        /// background, the saved image is shown instead and editing is disallowed.
        /// </summary>
        /// <param name="aShapes"></param>
        /// <param name="aSavedImage"></param>
        public void LoadShapes(byte[] aShapes, byte[] aSavedImage)
        {
            // Clearing first means a null or empty array leaves the canvas empty without any
            // error.
            this.shapeList.Clear();
            if (aShapes != null && aShapes.Length > 0)
            {
                try
                {
                    // Besides the shapes, the deserializer returns a list of status entries; only
                    // a KeyValuePair named "BackgroundsMatch" is checked here.
                    this.shapeList.AddRange(SaveLoad.DeserializeShapesFromArray(aShapes, this.BackGround, out ArrayList result));
                    //New default behavior is to simply disallow editing with a warning message
                    foreach (object o in result)
                    {
                        if (o is KeyValuePair<string, Boolean>)
                        {
                            if (((KeyValuePair<string, Boolean>)o).Key == "BackgroundsMatch")
                            {
                                // A mismatch discards the shapes just added and switches to the
                                // saved image in read-only mode.
                                if (!((KeyValuePair<string, Boolean>)o).Value)
                                {
                                    LoadSavedImageAsReadOnly(aSavedImage);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure while loading leads to the same read-only fallback, so the user
                    // still sees the saved result.
                    LoadSavedImageAsReadOnly(aSavedImage);
                }
            }

            // Loading is not a user edit, so the flag is cleared even though the shape list
            // changed.
            HasChanges = false;

            pnlCanvas.Invalidate();
        }

        // Changed to display the image itself not the default image...
        private void LoadSavedImageAsReadOnly(byte[] aSavedImage)
        {
            // Shows the stored picture, with shapes already drawn into it, instead of editable
            // shapes; a message box tells the user why.
            this.shapeList.Clear();
            this.ReadOnly = true;
            RadMessageBoxHelper.BeginShowMessageBox(this, Localization.Lang.CannotLoadShapesLoadingReadOnlyCopyOfImageInstead, Application.ProductName, MessageBoxButtons.OK, RadMessageIcon.Error, null);
            Image savedImage;
            using (MemoryStream ms = new MemoryStream(aSavedImage))
            {
                // The image is read while the stream is open. GDI+ may still need the stream after
                // FromStream, so a copy that does not depend on the stream is kept.
                using (Image streamImage = Image.FromStream(ms))
                {
                    savedImage = new Bitmap(streamImage);
                }
            }
            // Only one displaced background is kept: a previous one is disposed before the current
            // background takes its place.
            if (mDefaultBackground != null)
                mDefaultBackground.Dispose();
            mDefaultBackground = this.BackGround;
            this.BackGround = savedImage;
            // Marks the recovery state that Clear All and the context menu check.
            mRecoveredFromLoadShapesError = true;

            pnlCanvas.Invalidate();
        }

        /// <summary>
        /// Serializes the current shapes together with BackGround into a byte array.
        /// </summary>
        public byte[] SaveShapes()
        {
            return SaveLoad.SerializeShapesToArray(shapeList, this.BackGround);
        }

        /// <summary>
        /// Disposes both background images. Only the default one is set to null, so BackGround must
        /// be assigned again before it is used.
        /// </summary>
        public void ResetData()
        {
            // Also ends any read-only recovery state, but ReadOnly itself is left as it is.
            mRecoveredFromLoadShapesError = false;
            if (shapeList != null) shapeList.Clear();
            if (BackGround != null) BackGround.Dispose();
            if (mDefaultBackground != null) mDefaultBackground.Dispose();
            mDefaultBackground = null;
            if (this.pnlCanvas.BackgroundImage != null)
            {
                // Detaching the image stops the panel from painting a background that has just
                // been disposed.
                this.pnlCanvas.BackgroundImage = null;
            }
        }

        /// <summary>
        /// Captures the canvas as JPEG bytes without its border: the border is removed and Refresh
        /// repaints at once so the capture sees the change.
        /// </summary>
        public byte[] SaveImage()
        {
            BorderStyle oldBorder = pnlCanvas.BorderStyle;
            try
            {
                if (oldBorder != BorderStyle.None)
                {
                    pnlCanvas.BorderStyle = BorderStyle.None;
                    pnlCanvas.Refresh();
                }
                return SaveLoad.SaveImageAsJpegToArray(this.pnlCanvas);
            }
            finally
            {
                // Runs in finally so the border comes back even if the capture throws.
                if (oldBorder != pnlCanvas.BorderStyle)
                {
                    pnlCanvas.BorderStyle = oldBorder;
                }
            }
        }

        public bool HasShapes()
        {
            return shapeList.Count > 0;
        }

        /// <summary>
        /// Set by OnChangesMade, cleared by the constructor and LoadShapes; callers cannot reset
        /// it.
        /// </summary>
        public bool HasChanges { get; private set; }
        #endregion Context Menu Events

        //6/5/19 - added for annotation note.
        private void txtAnnotation_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves focus to the canvas, which fires txtAnnotation_Leave and commits the
            // note.
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                pnlCanvas.Focus();
            }
        }

        /// <summary>
        /// Rebuilds the legend row. Each entry is "type;label;color;flag": the label is shown, the
        /// color is hex without '#', and the flag "undefined" makes the icon transparent, so each
        /// entry needs at least four fields.
        /// </summary>
        public void setLegend(List<string> legendList)
        {
            BMPs = new List<Bitmap>();

            // Walks backwards because disposing a child removes it from the collection and would
            // shift the later indexes.
            for (int i = flowLayoutPanel1.Controls.Count - 1; i >= 0; --i)
            {
                if (flowLayoutPanel1.Controls[i].Name.Contains("legendValue"))
                {
                    var ctrl = flowLayoutPanel1.Controls[i];
                    ctrl.Paint -= legendValue_Paint;
                    ctrl.Dispose();
                }
            }
            // This also removes the six tool buttons; they are added back only in default-legend
            // mode.
            flowLayoutPanel1.Controls.Clear();

            // A single "defaultLegend" entry shows the tool buttons again, all disabled and with
            // rbCircle unchecked, so the row becomes a key rather than a tool selector.
            if (legendList.Count == 1 && legendList[0] == "defaultLegend")
            {
                rbCircle.Checked = false;
                rbCircle.Enabled = false;
                rbSquare.Enabled = false;
                rbTriangle.Enabled = false;
                rbLine.Enabled = false;
                rbArrow.Enabled = false;
                rbAnnotate.Enabled = false;

                flowLayoutPanel1.Controls.Add(rbCircle);
                flowLayoutPanel1.Controls.Add(rbSquare);
                flowLayoutPanel1.Controls.Add(rbTriangle);
                flowLayoutPanel1.Controls.Add(rbLine);
                flowLayoutPanel1.Controls.Add(rbArrow);
                flowLayoutPanel1.Controls.Add(rbAnnotate);
            }
            else
            {
                // Each entry becomes a disabled radio button whose icon is drawn once into a 20x20
                // bitmap and painted from BMPs.
                for (int i = 0; i < legendList.Count; i++)
                {
                    string[] details = legendList[i].Split(';');

                    Shape shape = null;
                    RadioButton button = new RadioButton();
                    button.Enabled = false;
                    // The index in the name is the link to BMPs; legendValue_Paint reads it back.
                    button.Name = "legendValue[" + i + "]";

                    Bitmap bmp = new Bitmap(20, 20);

                    button.Text = "   " + details[1];

                    switch (details[0])
                    {
                        #region shape
                        case "circle":
                            shape = getShape(ShapeTypes.Circle);
                            shape.center = new Point(10, 11);
                            break;
                        case "square":
                            shape = getShape(ShapeTypes.Square);
                            shape.center = new Point(10, 11);
                            break;
                        case "triangle":
                            shape = getShape(ShapeTypes.Triangle);
                            shape.center = new Point(10, 11);
                            break;
                        #endregion
                        #region scar
                        case "scar":
                            shape = getShape(ShapeTypes.Line);
                            (shape as Lines).UseScarIconMode = true;
                            for (int j = 0; j < 10; j++)
                                (shape as Lines).AddPoint(new Point(j + 5, j + 7));
                            break;
                        #endregion
                        #region arrow
                        case "arrow":
                            shape = getShape(ShapeTypes.Arrow);
                            (shape as Arrow).UseSmallArrow = true;
                            for (int j = 0; j < 10; j++)
                                (shape as Arrow).AddPoint(new Point(j + 5, j + 7));
                            break;
                        #endregion
                        #region annotation
                        case "annotation":
                            shape = getShape(ShapeTypes.Annotation);
                            (shape as Annotation).UseIconMode = true;
                            for (int j = 0; j < 10; j++)
                                (shape as Annotation).AddPoint(new Point(j + 5, j + 7));
                            break;
                        #endregion
                        // The pen entry first draws the Pen resource into the bitmap, then a
                        // horizontal stroke along y = 20 is drawn over it after the switch.
                        case "pen":
                            shape = getShape(ShapeTypes.Line);
                            (shape as Lines).minSize = new Size(9, 9);
                            for (int j = 3; j < 16; j++)
                                (shape as Lines).AddPoint(new Point(j, 20));

                            using (Graphics g = Graphics.FromImage(bmp))
                            {
                                //give Pen image.
                                g.DrawImage(Resources.Pen, 3, 2, 15, 15);
                            }
                            break;
                        // Draws an annotation icon in absent mode with a 2x2 minimum size.
                        case "absent":
                            shape = getShape(ShapeTypes.Annotation);
                            shape.minSize = new Size(2, 2);
                            (shape as Annotation).UseIconMode = true;
                            (shape as Annotation).UseAbsentMode = true;
                            for (int j = 0; j < 10; j++)
                                (shape as Annotation).AddPoint(new Point(j + 5, j + 7));
                            break;
                        //For now, line shape could be used to output in legend.
                        case "line":
                            shape = getShape(ShapeTypes.Line);
                            shape.minSize = new Size(3, 3);
                            for (int j = 0; j < 10; j++)
                                (shape as Lines).AddPoint(new Point(j + 5, j + 7));
                            break;
                    }
                    shape.size = new Size(10, 10);
                    // The color is taken from the third field unless the fourth is "undefined", in
                    // which case the shape is drawn transparent.
                    if (details[3] == "undefined")
                        shape.color = Color.Transparent;
                    else
                        shape.color = ColorTranslator.FromHtml("#" + details[2]);
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        shape.Draw(g);
                    }

                    // Bitmaps are added in loop order, so BMPs[i] always belongs to
                    // "legendValue[i]".
                    BMPs.Add(bmp);
                    button.Paint += legendValue_Paint;
                    flowLayoutPanel1.Controls.Add(button);
                }
            }
        }

        /// <summary>
        /// Pulls the digits out of the button name, for example "legendValue[3]" becomes 3, and
        /// paints that icon at x = 10, or at Width - 32 in right-to-left mode.
        /// </summary>
        private void legendValue_Paint(object sender, PaintEventArgs e)
        {
            int i = int.Parse(System.Text.RegularExpressions.Regex.Replace((sender as RadioButton).Name, "[^0-9]", ""));

            if (CtrHelper.MasterRightToLeft == RightToLeft.Yes)
                e.Graphics.DrawImage(BMPs[i], new Point((sender as RadioButton).Size.Width - 32, 0));
            else
                e.Graphics.DrawImage(BMPs[i], new Point(10, 0));
        }

        #region Extended APIs
        /// <summary>
        /// Releases the canvas Graphics and both background images through ResetData, in both the
        /// disposing and the finalizer path, before the designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (g != null)
                g.Dispose();
            ResetData();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Extended APIs

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlCanvas;
        private System.Windows.Forms.RadioButton rbSquare;
        private System.Windows.Forms.RadioButton rbCircle;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deleteShapeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearAllToolStripMenuItem;
        private System.Windows.Forms.RadioButton rbTriangle;
        private System.Windows.Forms.RadioButton rbLine;
        public System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ToolStripMenuItem saveImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveShapesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadShapesToolStripMenuItem;
        private System.Windows.Forms.RadioButton rbArrow;
        private System.Windows.Forms.RadioButton rbAnnotate;
        private TTextbox txtAnnotation;

        /// <summary>
        /// Builds the canvas (docked to fill, 422x239), the context menu, the hidden annotation box
        /// and the bottom legend row, with rbCircle checked by default. The canvas mouse handlers
        /// are wired here, and Paint is wired in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlCanvas = new System.Windows.Forms.Panel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteShapeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveShapesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadShapesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtAnnotation = new TTextbox();
            this.rbLine = new System.Windows.Forms.RadioButton();
            this.rbTriangle = new System.Windows.Forms.RadioButton();
            this.rbSquare = new System.Windows.Forms.RadioButton();
            this.rbCircle = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbArrow = new System.Windows.Forms.RadioButton();
            this.rbAnnotate = new System.Windows.Forms.RadioButton();
            this.pnlCanvas.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnnotation)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCanvas
            // 
            this.pnlCanvas.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlCanvas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCanvas.ContextMenuStrip = this.contextMenuStrip1;
            this.pnlCanvas.Controls.Add(this.txtAnnotation);
            this.pnlCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCanvas.Location = new System.Drawing.Point(0, 0);
            this.pnlCanvas.Name = "pnlCanvas";
            this.pnlCanvas.Size = new System.Drawing.Size(422, 239);
            this.pnlCanvas.TabIndex = 0;
            this.pnlCanvas.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            this.pnlCanvas.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
            this.pnlCanvas.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlCanvas_MouseUp);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteShapeToolStripMenuItem,
            this.clearAllToolStripMenuItem,
            this.saveImageToolStripMenuItem,
            this.saveShapesToolStripMenuItem,
            this.loadShapesToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(141, 114);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // deleteShapeToolStripMenuItem
            // 
            this.deleteShapeToolStripMenuItem.Name = "deleteShapeToolStripMenuItem";
            this.deleteShapeToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.deleteShapeToolStripMenuItem.Text = "Delete";
            this.deleteShapeToolStripMenuItem.Click += new System.EventHandler(this.deleteShapeToolStripMenuItem_Click);
            // 
            // clearAllToolStripMenuItem
            // 
            this.clearAllToolStripMenuItem.Name = "clearAllToolStripMenuItem";
            this.clearAllToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.clearAllToolStripMenuItem.Text = "Clear All";
            this.clearAllToolStripMenuItem.Click += new System.EventHandler(this.clearAllToolStripMenuItem_Click);
            // 
            // saveImageToolStripMenuItem
            // 
            this.saveImageToolStripMenuItem.Name = "saveImageToolStripMenuItem";
            this.saveImageToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.saveImageToolStripMenuItem.Text = "Save Image";
            this.saveImageToolStripMenuItem.Click += new System.EventHandler(this.saveImageToolStripMenuItem_Click);
            // 
            // saveShapesToolStripMenuItem
            // 
            this.saveShapesToolStripMenuItem.Name = "saveShapesToolStripMenuItem";
            this.saveShapesToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.saveShapesToolStripMenuItem.Text = "Save Shapes";
            this.saveShapesToolStripMenuItem.Click += new System.EventHandler(this.saveShapesToolStripMenuItem_Click);
            // 
            // loadShapesToolStripMenuItem
            // 
            this.loadShapesToolStripMenuItem.Name = "loadShapesToolStripMenuItem";
            this.loadShapesToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.loadShapesToolStripMenuItem.Text = "Load Shapes";
            this.loadShapesToolStripMenuItem.Click += new System.EventHandler(this.loadShapesToolStripMenuItem_Click);
            // 
            // txtAnnotation
            // 
            this.txtAnnotation.FullTabIndex = null;
            this.txtAnnotation.Location = new System.Drawing.Point(4, 3);
            this.txtAnnotation.Name = "txtAnnotation";
            this.txtAnnotation.Size = new System.Drawing.Size(100, 20);
            this.txtAnnotation.TabIndex = 0;
            this.txtAnnotation.Text = "tTextbox1";
            this.txtAnnotation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAnnotation_KeyPress);
            this.txtAnnotation.Leave += new System.EventHandler(this.txtAnnotation_Leave);
            // 
            // rbLine
            // 
            this.rbLine.AutoSize = true;
            this.rbLine.Location = new System.Drawing.Point(209, 3);
            this.rbLine.Name = "rbLine";
            this.rbLine.Size = new System.Drawing.Size(47, 17);
            this.rbLine.TabIndex = 3;
            this.rbLine.TabStop = true;
            this.rbLine.Text = "Scar";
            this.rbLine.UseVisualStyleBackColor = true;
            // 
            // rbTriangle
            // 
            this.rbTriangle.AutoSize = true;
            this.rbTriangle.Location = new System.Drawing.Point(109, 3);
            this.rbTriangle.Name = "rbTriangle";
            this.rbTriangle.Size = new System.Drawing.Size(94, 17);
            this.rbTriangle.TabIndex = 2;
            this.rbTriangle.TabStop = true;
            this.rbTriangle.Text = "Palpable Mass";
            this.rbTriangle.UseVisualStyleBackColor = true;
            // 
            // rbSquare
            // 
            this.rbSquare.AutoSize = true;
            this.rbSquare.Location = new System.Drawing.Point(57, 3);
            this.rbSquare.Name = "rbSquare";
            this.rbSquare.Size = new System.Drawing.Size(46, 17);
            this.rbSquare.TabIndex = 1;
            this.rbSquare.Text = "Pain";
            this.rbSquare.UseVisualStyleBackColor = true;
            // 
            // rbCircle
            // 
            this.rbCircle.AutoSize = true;
            this.rbCircle.Checked = true;
            this.rbCircle.Location = new System.Drawing.Point(3, 3);
            this.rbCircle.Name = "rbCircle";
            this.rbCircle.Size = new System.Drawing.Size(48, 17);
            this.rbCircle.TabIndex = 0;
            this.rbCircle.TabStop = true;
            this.rbCircle.Text = "Mole";
            this.rbCircle.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.rbCircle);
            this.flowLayoutPanel1.Controls.Add(this.rbSquare);
            this.flowLayoutPanel1.Controls.Add(this.rbTriangle);
            this.flowLayoutPanel1.Controls.Add(this.rbLine);
            this.flowLayoutPanel1.Controls.Add(this.rbArrow);
            this.flowLayoutPanel1.Controls.Add(this.rbAnnotate);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 239);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(422, 23);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // rbArrow
            // 
            this.rbArrow.AutoSize = true;
            this.rbArrow.Location = new System.Drawing.Point(262, 3);
            this.rbArrow.Name = "rbArrow";
            this.rbArrow.Size = new System.Drawing.Size(52, 17);
            this.rbArrow.TabIndex = 4;
            this.rbArrow.Text = "Arrow";
            this.rbArrow.UseVisualStyleBackColor = true;
            // 
            // rbAnnotate
            // 
            this.rbAnnotate.AutoSize = true;
            this.rbAnnotate.Location = new System.Drawing.Point(320, 3);
            this.rbAnnotate.Name = "rbAnnotate";
            this.rbAnnotate.Size = new System.Drawing.Size(68, 17);
            this.rbAnnotate.TabIndex = 5;
            this.rbAnnotate.Text = "Annotate";
            this.rbAnnotate.UseVisualStyleBackColor = true;
            // 
            // DrawingTool
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.Controls.Add(this.pnlCanvas);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "DrawingTool";
            this.Size = new System.Drawing.Size(422, 262);
            this.pnlCanvas.ResumeLayout(false);
            this.pnlCanvas.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtAnnotation)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Component Designer generated code
    }
}

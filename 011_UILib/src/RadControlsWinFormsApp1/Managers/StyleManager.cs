/*
 * Builds and holds one shared StyleManager that samples the active Telerik theme's colors and
 * applies per-type styles to controls as ControlIntercept reports them. The static constructor
 * registers the style objects and creates the first instance, whose constructor subscribes to the
 * intercept event and reads colors from hidden controls. LoadStyleFile loads a .tssp theme package
 * first and only then sets ColorMode, which swaps in a new instance. That order makes the sampled
 * colors match the newly applied theme. Static helpers locate theme files and judge whether a
 * background color is dark.
 */
using RadControlsWinFormsApp1.Managers.Styles;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using UILib.Components;
using UILib.Controls;
using UILib.Enums;
using UILib.Exceptions;
using UILib.Helpers;
using UILib.Helpers.LocalizedControls;
using WCFClient;
using static WCFClient.ServiceReference.UserConfig;

namespace RadControlsWinFormsApp1.Managers
{
    public class StyleManager
    {
        public const string DARK = "DARK";
        public const string NORMAL = "NORMAL";
        /// <summary>
        /// Maps an exact control type to its IStyle; entries are added in the static constructor
        /// and read by GetInstance(Type).
        /// </summary>
        static Hashtable mHashOfStyles = new Hashtable();

        #region Props
        public string ColorMode
        {
            get => mColorMode;
            // The setter never changes this instance: it detaches the current singleton's handler,
            // builds a replacement that re-samples colors under the theme now applied, and gives
            // that one the mode. A caller holding the old reference keeps stale colors and mode,
            // so read through GetInstance() afterwards.
            set
            {
                // Removing the old handler first keeps a single subscription to
                // ControlIntercepted, because the new instance's constructor adds its own.
                ControlIntercept.ControlIntercepted -= new ControlInterceptHandler(mStyleManager.ControlIntercept_ControlIntercepted);
                mStyleManager = new StyleManager();
                mStyleManager.mColorMode = value;
            }
        }
        public string mColorMode = NORMAL;


        /// <summary>
        /// These colors are copied from the theme in effect when the instance is constructed and do
        /// not follow later theme changes on their own.
        /// </summary>
        public Color RadListControlBackColor;
        public Color RadListControlForeColor;
        public Color RadListControlHeaderBackColor;
        public Color RadGroupBoxBackColor;
        public Color RadGroupBoxHeaderBackColor;
        public Color RadLabelBackColor;
        public Color RadLabelForeColor;
        public Color RadRadioButtonForeColor;
        public Color RadDropDownBackColor;
        public Color RadDropDownBorderColor;
        public Color RadDropDownArrowBackColor;
        public Telerik.WinControls.ElementVisibility RadDropDownArrowBorderVisibility;
        public int RadDropDownArrowWidth;
        public Color RadGridViewSelectedRowColor;
        public Color RadSplitButtonForeColor;
        public Color RadTextBoxElementBackColor { get; set; }
        public Color RadTextBoxBackColor { get; set; }
        public Color RadTextBoxForeColor { get; set; }
        public Color RadTextBoxDisabledForeColor { get; set; }
        public Color RadTextBoxDisabledBackColor { get; set; }
        public Color RadTextBoxBorderColor { get; set; }
        public Color RadGridViewBackColor;
        #endregion

        static StyleManager mStyleManager;
        /// <summary>
        /// The mHashOfStyles field initializer runs before this body, so the table exists when the
        /// entries are added; keys must be exact types, since lookups do no inheritance search.
        /// </summary>
        static StyleManager()
        {
            mStyleManager = new StyleManager();

            mHashOfStyles[typeof(Control)] = new BaseStyle();
            mHashOfStyles[typeof(DtPicker)] = new DateTimeStyle();
            mHashOfStyles[typeof(RadGroupBox)] = new UILib.Managers.Styles.GroupBoxStyle();
        }
        private StyleManager()
        {
            // Every instance subscribes here, so every discarded instance must be unsubscribed, as
            // the ColorMode setter does.
            ControlIntercept.ControlIntercepted += new ControlInterceptHandler(ControlIntercept_ControlIntercepted);

            // Create controls with Theme Colors. For BackColor, ForeColor only
            LocalRadForm lRF = new LocalRadForm();
            RadLabel lRLabel = new RadLabel();
            RadListView lListBox = new RadListView();
            RadGroupBox lGroupBox = new RadGroupBox();
            RadTextBox lTextBox = new RadTextBox();
            RGridView lGrid = new RGridView();
            RadClock lClock = new RadClock();
            RadRadioButton lRadRadioButton = new RadRadioButton();
            RadDropDownList lRadDropDownList = new RadDropDownList();
            RadSplitButton lRadSplitButton = new RadSplitButton();


            lRF.Controls.Add(lListBox);
            lRF.Controls.Add(lRLabel);
            lRF.Controls.Add(lGroupBox);
            lRF.Controls.Add(lTextBox);
            lRF.Controls.Add(lGrid);
            lRF.Controls.Add(lClock);
            lRF.Controls.Add(lRadRadioButton);
            lRF.Controls.Add(lRadDropDownList);
            lRF.Controls.Add(lRadSplitButton);

            // Manual placement at -20000,-20000 keeps the sampling form out of sight while Show
            // makes the theme build the element trees that are read below.
            lRF.StartPosition = FormStartPosition.Manual;
            lRF.Location = new Point(-20000, -20000);
            lRF.Show();

            // setting and saving generic colors
            RadListControlBackColor = ((VisualElement)lListBox.ListViewElement).BackColor;
            RadListControlForeColor = ((VisualElement)lListBox.ListViewElement).ForeColor;

            this.RadTextBoxElementBackColor = ((Telerik.WinControls.VisualElement)lTextBox.TextBoxElement).BackColor;
            this.RadTextBoxForeColor = ((Telerik.WinControls.VisualElement)lTextBox.TextBoxElement).ForeColor;
            this.RadTextBoxBackColor = ((Telerik.WinControls.VisualElement)lTextBox.TextBoxElement).BackColor;


            RadLabelBackColor = ((VisualElement)lRLabel.LabelElement).BackColor;
            RadLabelForeColor = ((VisualElement)lRLabel.LabelElement).ForeColor;


            RadListControlHeaderBackColor = ((VisualElement)lClock.ClockElement).BackColor;
            RadRadioButtonForeColor = ((VisualElement)lRadRadioButton.ButtonElement).ForeColor;


            // Children[1] is read as the fill and Children[0] as the border; the casts throw if
            // the theme's element tree orders these children differently.
            RadDropDownBackColor = ((FillPrimitive)lRadDropDownList.DropDownListElement.Children[1]).BackColor;
            RadDropDownBorderColor = ((BorderPrimitive)lRadDropDownList.DropDownListElement.Children[0]).ForeColor;
            RadDropDownArrowBackColor = lRadDropDownList.DropDownListElement.ArrowButton.Fill.BackColor;
            RadDropDownArrowWidth = lRadDropDownList.DropDownListElement.ArrowButton.Size.Width;
            RadDropDownArrowBorderVisibility = lRadDropDownList.DropDownListElement.ArrowButton.Border.Visibility;

            RadGroupBoxBackColor = ((VisualElement)lGroupBox.GroupBoxElement.Content).BackColor;
            RadGroupBoxHeaderBackColor = ((VisualElement)lGroupBox.GroupBoxElement.Header).BackColor;

            RadTextBoxBackColor = ((Telerik.WinControls.VisualElement)lTextBox.TextBoxElement).BackColor;
            RadTextBoxForeColor = ((Telerik.WinControls.VisualElement)lTextBox.TextBoxElement).ForeColor;
            RadTextBoxBorderColor = ((Telerik.WinControls.VisualElement)lTextBox.TextBoxElement.Border).ForeColor;

            // The textbox is disabled before the next two reads so they pick up the theme's
            // disabled-state colors rather than the enabled ones.
            lTextBox.Enabled = false;
            RadTextBoxDisabledBackColor = ((Telerik.WinControls.VisualElement)lTextBox.TextBoxElement.Fill).BackColor;
            RadTextBoxDisabledForeColor = ((Telerik.WinControls.VisualElement)lTextBox.TextBoxElement).ForeColor;



            RadGridViewSelectedRowColor = GetGridSelectedRowColor();
            RadGridViewBackColor = lGrid.TableElement.BackColor;


            RadSplitButtonForeColor = ((Telerik.WinControls.VisualElement)lRadSplitButton.DropDownButtonElement.ActionButton).ForeColor;

            // Releasing all resources used to create controls
            lGroupBox.Dispose();
            lListBox.Dispose();
            lClock.Dispose();
            lTextBox.Dispose();
            lRadRadioButton.Dispose();
            lRadDropDownList.Dispose();
            lRadSplitButton.Dispose();
            lRF.Dispose();
        }

        /// <summary>
        /// Samples the selection color by binding a fresh grid to a one-row, one-column DataTable,
        /// showing it, selecting the only cell and reading its row element's back color. The
        /// initial Blue is overwritten on every normal run and is only a starting value.
        /// </summary>
        Color GetGridSelectedRowColor()
        {
            Color lSelectedColor = Color.Blue;
            RGridView lRGrid = new RGridView();

            /*Populate DataTable */
            DataTable lDatatable = new DataTable("color");
            lDatatable.Columns.Add("col");
            DataRow lDataRow = lDatatable.NewRow();
            lDataRow[0] = "test";
            lDatatable.Rows.Add(lDataRow);

            lRGrid.AutoGenerateColumns = true;
            lRGrid.DataSource = lDatatable;

            Form lF = new Form();
            lF.Controls.Add(lRGrid);
            lF.Show();

            // Selection has to be made after Show so that CurrentCell refers to a realized cell
            // element; the cast to GridCellElement depends on that.
            lRGrid.Rows[0].Cells[0].IsSelected = true;
            lSelectedColor = ((GridCellElement)lRGrid.CurrentCell).RowElement.BackColor;
            lF.Dispose();

            return lSelectedColor;
        }

        public static StyleManager GetInstance()
        {
            return mStyleManager;
        }

        public void ControlIntercept_ControlIntercepted(Control aBaseControl, Control aControl, IContainer aContainer, bool aBlnPrevIntercepted)
        {
            // Styles are applied only on the first interception of a control, so a control
            // reported again is not restyled.
            if (!aBlnPrevIntercepted)
            {
                GetInstance(aControl.GetType()).Apply(aControl, aContainer);
            }
        }

        /// <summary>
        /// Looks up the exact runtime type; a type with no entry, including a subclass of a
        /// registered type, falls back to the BaseStyle stored under Control.
        /// </summary>
        public IStyle GetInstance(Type aType)
        {
            IStyle lIStyle;

            lIStyle = mHashOfStyles[aType] as IStyle;
            if (lIStyle == null)
            {
                lIStyle = (mHashOfStyles[typeof(Control)] as IStyle);
            }

            return lIStyle;

        }

        /// <summary>
        /// Event-handler form that uses the stored user configuration and key.
        /// </summary>
        public static void LoadStyleFile(Object aSender, EventArgs aArg)
        {
            LoadStyleFile(DataStoreBase.UserConfig, DataStoreBase.UserKey);
        }

        /// <summary>
        /// Tries the user's configured theme file first and falls back to the built-in dark or
        /// normal package. Each branch loads the package, sets the application theme name, turns
        /// off animations, then sets ColorMode so that the replacement instance samples the new
        /// theme.
        /// </summary>
        public static void LoadStyleFile(l_user_configDataTable aConfig, int aUserKey)
        {
            String lStrThemeFile = CommonLib.Configuration.Config.GetCustomThemeFile(aConfig, aUserKey).CurrentValue; // ThemeNormal.tssp
            // Optional check - the file exists in the app's resource folder
            if (!String.IsNullOrEmpty(lStrThemeFile))
            {
                String lStrCompleteFileName = GetThemeWithFullPathNameIfExists(lStrThemeFile);
                if (!String.IsNullOrEmpty(lStrCompleteFileName))
                {
                    ThemeResolutionService.LoadPackageFile(lStrCompleteFileName);
                    // if using a custom theme, we need to check if the theme name is not ThemeNormal or ThemeDark
                    var lStrThemeName = lStrThemeFile.Replace(".tssp", "");
                    ThemeResolutionService.ApplicationThemeName = lStrThemeName;
                    ThemeResolutionService.AllowAnimations = false;
                    var lStrReservedThemeNames = new string[] { "ThemeNormal", "ThemeDark" };
                    // if the theme name is not any of the reserved ones
                    // the colormode is just "CUSTOM."
                    if (lStrReservedThemeNames.Any(ThemeResolutionService.ApplicationThemeName.Contains))
                    {
                        GetInstance().ColorMode = ThemeResolutionService.ApplicationThemeName.Contains("Dark") ? DARK : NORMAL;
                    }
                    else
                    {
                        GetInstance().ColorMode = "CUSTOM." + ThemeResolutionService.ApplicationThemeName;
                    }

                    return; // loaded what user configured
                }

            }

            /* backup if user did not set anything or selected something that does not exist anymore */
            bool lBlnUseDarkTheme = CommonLib.Configuration.Config.GetUseDarkTheme(DataStoreBase.UserConfig, DataStoreBase.UserKey).CurrentValue;
            if (lBlnUseDarkTheme)
            {
                ThemeResolutionService.LoadPackageFile(GetThemeWithFullPathNameIfExists("ThemeDark.tssp"));
                ThemeResolutionService.ApplicationThemeName = "ThemeDark";
                ThemeResolutionService.AllowAnimations = false;
                GetInstance().ColorMode = DARK;
            }
            else
            {
                ThemeResolutionService.LoadPackageFile(GetThemeWithFullPathNameIfExists("ThemeNormal.tssp"));
                ThemeResolutionService.ApplicationThemeName = "ThemeNormal";
                ThemeResolutionService.AllowAnimations = false;
                GetInstance().ColorMode = NORMAL;
            }
        }
        /// <summary>
        /// Returns bare file names with their extension, such as "ThemeDark.tssp", for every
        /// package in the Resources folder; GetFiles throws if that folder does not exist.
        /// </summary>
        public static List<String> GetAvailableThemes()
        {
            var lLstRes = new List<String>();
            DirectoryInfo  lDir = new DirectoryInfo(GetThemeWithFullPathNameIfExists());
            FileInfo[] lFis = lDir.GetFiles("*.tssp");
            foreach (FileInfo lFi in lFis)
            {               lLstRes.Add(lFi.Name);
            }
            return lLstRes;
        }
        /// <summary>
        /// Resolves names against the Resources folder beside the executing assembly. A null or
        /// empty argument returns the folder path with its trailing backslash, an existing file
        /// returns its full path and a missing file returns an empty string.
        /// </summary>
        public static String GetThemeWithFullPathNameIfExists(String wTheme = null)
        {
            // TrimEnd strips trailing spaces or backslashes so that appending "\Resources\" never
            // doubles the separator.
            String lStrFullPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                .TrimEnd(' ', '\\') // just in case
                + @"\Resources\";

            if (String.IsNullOrEmpty(wTheme))
            {
                return lStrFullPath;
            }
            if (File.Exists(lStrFullPath + wTheme))
            {
                return lStrFullPath + wTheme;
            }
            else
            {
                return String.Empty;
            }
        }


        #region To be used by other code, where StyleManager is not available
        /** Tells you whether a control has a dark background; in that case,
         *  the text should be colored white. 
         */
        public static bool IsBackColorDark(VisualElement aControl)
        {
            // Get a color that's not transparent
            Color lColor = aControl.BackColor;
            // Climbs the element Parent chain until a non-transparent color is found; parents that
            // are not VisualElement are skipped, and if none is found Transparent is judged as it
            // stands.
            if (lColor == Color.Transparent)
            {
                for (RadElement lElem = aControl.Parent;
                    lElem != null && lColor == Color.Transparent;
                    lElem = lElem.Parent)
                {
                    if (lElem is VisualElement)
                    {
                        lColor = (lElem as VisualElement).BackColor;
                    }
                }
            }

            return IsPerceivedColorDark(lColor);
        }
        /// <summary>
        /// Walks up the Control parent chain and returns the first non-transparent BackColor, or
        /// Transparent if the topmost parent is transparent too.
        /// </summary>
        public static Color GetNonTransparentBackColorFromControl(Control aControl)
        {
            // Get a color that's not transparent
            Color lColor = aControl.BackColor;
            if (lColor == Color.Transparent)
            {
                // The iterator step reads the parent's color before moving up, and the condition
                // is checked before each step, so the loop stops at the first opaque ancestor.
                for (Control lCtl = aControl.Parent;
                    lCtl != null && lColor == Color.Transparent;
                    lColor = lCtl.BackColor, lCtl = lCtl.Parent)
                {
                }
            }
            return lColor;
        }
        public static bool IsBackColorDark(Control aControl)
        {
            Color lColor = GetNonTransparentBackColorFromControl(aControl);
            return IsPerceivedColorDark(lColor);
        }

        /** There are many ways to do this and different results may be obtained.
         *  We will simply use the Brightness property of the Color object.
         */
        public static bool IsPerceivedColorDark(Color aColor)
        {
            // We get the brightness from the argument
            float lFltCmp = aColor.GetBrightness();
            // ... and subtract it from the brightness of the color white
            float lFltBrightnessDiff = lFltCmp - Color.White.GetBrightness();
            // If its absolute value is bigger than a given threshold
            // we deem that the color is a dark color
            bool lBln = Math.Abs(lFltBrightnessDiff) >= 0.5;

            return lBln;
        }

        #endregion
    }
}

/*
 * Mirrors WinForms layouts for right-to-left display. ApplyRTL walks a control tree recursively,
 * setting RightToLeft on each control. Inside the listed container types it also moves each child
 * to its mirrored X and swaps left/right dock, anchor and label alignment. Controls that implement
 * IRightToLeftControl handle themselves, and some types are skipped or held left-to-right. With
 * aForceLtoR the same walk sets RightToLeft.No but still mirrors positions. Translator maps
 * current-culture resource strings back to their English text and resource key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;


using System.Reflection;
using System.Resources;
using Localization;

namespace UILib.Helpers
{
	public static class RightToLeftHelper
	{
        /// <summary>
        /// Does nothing unless CtrHelper.MasterRightToLeft is on.
        /// </summary>
        public static void ApplyRTL(Control wContainer)
        {
            ApplyRTL(wContainer, false);
        }

		/// <summary>
		/// WARNING: CtrHelper.MasterRightToLeft needs to be set BEFORE this method
		/// is called, such that the check at the top will flip all the controls in this container.
		/// </summary>
		/// <param name="wContainer"></param>
		public static void ApplyRTL(Control wContainer, Boolean aForceLtoR)
		{
			// With aForceLtoR set, the master setting is ignored.
			if (!aForceLtoR && CtrHelper.MasterRightToLeft == RightToLeft.No)
				return;

			// The report viewer is matched by full type name and left completely untouched.
			if (wContainer.GetType().FullName == "Microsoft.Reporting.WinForms.ReportViewer")
				return;

            // The walk does not descend into these controls; their own ApplyRTL does the work.
            if (wContainer is IRightToLeftControl)
            {
                (wContainer as IRightToLeftControl).ApplyRTL();
                return;
            }

			// The type-ahead control gets only its RightToLeft value; its children are not walked.
			if (wContainer is UILib.Controls.MultiTypeAhead)
			{
				wContainer.RightToLeft = aForceLtoR ? RightToLeft.No : RightToLeft.Yes;
				return;
			}

			if (wContainer.Name == "LookupEditor")
			{
				// leave alone
				wContainer.RightToLeft = RightToLeft.No;
				return;
			}
			if (wContainer.GetType().Name == "GuiInputDevice")
			{
				// leave alone
				wContainer.RightToLeft = RightToLeft.No;
				return;
			}
            // A WebBrowser keeps its own setting, but its children are still walked below.
            if( wContainer is WebBrowser )
            {
                // leave alone
            }
			else
            {
                if (!aForceLtoR)
                    wContainer.RightToLeft = RightToLeft.Yes;
                else
                    wContainer.RightToLeft = RightToLeft.No;
            }

			// Floating windows are not in Controls, so they are walked separately.
			if (wContainer is RadDock)
			{
				foreach (FloatingWindow fw in (wContainer as RadDock).FloatingWindows)
				{
					ApplyRTL(fw, aForceLtoR);
				}
			}

			foreach (Control control in wContainer.Controls)
			{
                // Children whose base type is named ContentBaseAwareToolWindow are neither flagged
                // nor repositioned.
                if (control.GetType().BaseType.Name == "ContentBaseAwareToolWindow")
                    continue;

				if (control is UILib.Controls.RGridView || control is RadGroupBox || control is RadPageView || control is RadDock)
				{
					// already flipped, so don't re-LTR them.
					control.RightToLeft = RightToLeft.No;
				}

				ApplyRTL(control, aForceLtoR);

				// AutoSize is turned off after the recursive call, so CalculateRTL below works
				// with a fixed width.
				if (control is RadLabel)
				{
					(control as RadLabel).AutoSize = false;
				}
				if (control is RadCheckBox)
				{
					(control as RadCheckBox).AutoSize = false;
				}
				// Only children of these containers are repositioned; children of any other
				// container get just the RightToLeft flag.
				if (wContainer is Panel ||
					 wContainer is RadForm ||
					 wContainer is RadGroupBox ||
					 wContainer is RadPanel ||
					 wContainer is SplitPanel ||
					 wContainer is RadPageViewPage ||
					 wContainer is FloatingWindow ||
                     wContainer.GetType().FullName == "MainApp.Content.Reporting.Controls.DataPanes.ScanHistory" ||
					 wContainer.GetType().BaseType.FullName == "MainApp.Content.DataPanes.BaseContentPane" ||
                     // these two should not flip, cause we want them to look the same everywhere
                     wContainer.GetType().FullName == "MainApp.Content.UserPreferences.RadButtonsDefaultPerWorklist" ||
                     wContainer.GetType().FullName == "MainApp.Content.UserPreferences.MtButtonsDefaultPerWorklist" ||
                     wContainer.GetType().FullName == "MainApp.Content.Registration.RegistrationStatusButtons"||
                     wContainer.GetType().FullName == "MainApp.Content.Technologist.TechnologistStatusButtons")
				{
					// Uses the parent's current width, so the parent must already have its final
					// size. The mapping is its own inverse, so a second pass returns each child to
					// its old X.
					control.Location = CalculateRTL(control.Location, control.Size, wContainer);
					MirrorDockStyles(control);
					MirrorAnchorStyles(control);
					// if it IS a panel or a form, does NOT need flipping, it needed location adjusting

					if (control is RadLabel || control.GetType().BaseType.FullName == "PersonHyperLink")
						MirrorTextAlignment(control);
					if (control is RadDateTimePicker)
					{
						// Keeps the calendar popup's horizontal alignment left-to-right.
						RadDateTimePickerCalendar editor = (control as RadDateTimePicker).DateTimePickerElement.GetCurrentBehavior() as RadDateTimePickerCalendar;
						editor.PopupControl.HorizontalPopupAlignment = Telerik.WinControls.UI.HorizontalPopupAlignment.LeftToRight;
					}
				}
			}
		}
		/// <summary>
		/// Swaps the left and right alignments and leaves the centre ones unchanged. The caller
		/// must pass a RadLabel, because of the cast.
		/// </summary>
		static public void MirrorTextAlignment(Control control)
		{
			switch ((control as RadLabel).TextAlignment)
			{
				case ContentAlignment.BottomLeft:
					(control as RadLabel).TextAlignment = ContentAlignment.BottomRight;
					break;
				case ContentAlignment.BottomRight:
					(control as RadLabel).TextAlignment = ContentAlignment.BottomLeft;
					break;
				case ContentAlignment.MiddleLeft:
					(control as RadLabel).TextAlignment = ContentAlignment.MiddleRight;
					break;
				case ContentAlignment.MiddleRight:
					(control as RadLabel).TextAlignment = ContentAlignment.MiddleLeft;
					break;
				case ContentAlignment.TopLeft:
					(control as RadLabel).TextAlignment = ContentAlignment.TopRight;
					break;
				case ContentAlignment.TopRight:
					(control as RadLabel).TextAlignment = ContentAlignment.TopLeft;
					break;
			}
		}

        /// <summary>
        /// Acts only on undocked controls. Anchoring to exactly one side is swapped: Top|Right
        /// becomes Top|Left, while Left|Right or neither side is left as is.
        /// </summary>
        static public void MirrorAnchorStyles(Control aControl)
        {
            if (aControl.Dock == DockStyle.None)
            {               
                if ((aControl.Anchor & AnchorStyles.Right) == AnchorStyles.Right && (aControl.Anchor & AnchorStyles.Left) != AnchorStyles.Left)
                {
                    // XOR clears Right, which is known to be set, before Left is added.
                    aControl.Anchor = (aControl.Anchor ^ AnchorStyles.Right) | AnchorStyles.Left;
                }
                else if ((aControl.Anchor & AnchorStyles.Left) == AnchorStyles.Left && (aControl.Anchor & AnchorStyles.Right) != AnchorStyles.Right)
                {
                    aControl.Anchor = (aControl.Anchor ^ AnchorStyles.Left) | AnchorStyles.Right;
                }
            }
        }

        /// <summary>
        /// DockStyle values are Top 1, Bottom 2, Left 3 and Right 4, so the bit tests swap Left and
        /// Right only. Example: Left (3) becomes 3^3|4 = Right (4). Top and Bottom fail both tests.
        /// </summary>
        static public void MirrorDockStyles(Control aControl)
        {
            if (aControl.Dock == DockStyle.Fill)
            {
                return;
            }
            if ((aControl.Dock & DockStyle.Right) == DockStyle.Right && (aControl.Dock & DockStyle.Left) != DockStyle.Left)
            {
                aControl.Dock = (aControl.Dock ^ DockStyle.Right) | DockStyle.Left;
            }
            else if ((aControl.Dock & DockStyle.Left) == DockStyle.Left && (aControl.Dock & DockStyle.Right) != DockStyle.Right)
            {
                aControl.Dock = (aControl.Dock ^ DockStyle.Left) | DockStyle.Right;
            }
        }

        /// <summary>
        /// Depth-first: each control's descendants come before the control itself, and the
        /// container is not included.
        /// </summary>
        public static IEnumerable<Control> GetAllControls(Control container)
        {

            var controlList = new List<Control>();

            foreach (Control childControl in container.Controls)
            {
                controlList.AddRange(GetAllControls(childControl));

                controlList.Add(childControl);
            }

            return controlList;
        }

        /// <summary>
        /// Example: parent width 500 and a control 100 wide at X=20 give X=380, or 372 when the
        /// parent is a RadForm. Y is unchanged.
        /// </summary>
        public static Point CalculateRTL(Point aControlLocation, Size aControlSize, Control aParentControl)
        {
            int iNew = aParentControl.Size.Width - aControlSize.Width - aControlLocation.X;
            if (aParentControl is RadForm)
                iNew -= 8;

            return new Point(iNew, aControlLocation.Y);
        }

        /// <summary>
        /// Same formula without the RadForm adjustment, for callers that only have a size.
        /// </summary>
        public static Point CalculateRTL(Point aControlLocation, Size aControlSize, Size aParentSize)
        {
            int iNew = aParentSize.Width - aControlSize.Width - aControlLocation.X;
            return new Point(iNew, aControlLocation.Y);
        }

        /// <summary>
        /// Returns the first child in Controls order whose bounds, in parent coordinates, contain
        /// the point; null if none.
        /// </summary>
        private static Control MyFindChildAtPoint(Control wParent, Point point)
        {
            foreach (Control c in wParent.Controls)
            {
                Rectangle child = new Rectangle(c.Location.X, c.Location.Y, c.Size.Width, c.Size.Height);
                if (child.Contains(point))
                    return c;
            }

            return null;
        }

		/// <summary>
		/// Built on the first get while empty. Assigning an empty dictionary makes the next get
		/// refill that dictionary.
		/// </summary>
		static public Dictionary<String, Tuple<String,String>> Translator
		{
			get
			{
                if (mTranslator.Count == 0)
                {
					InitTranslationDictionaries();
                }

				return mTranslator;
			}
			set
			{
				mTranslator = value;
			}
		}

		static private void InitTranslationDictionaries()
		{
			// Both managers read the same resource base: one for en-US and one for the current UI
			// culture. With tryParents true, a key with no translation resolves to its fallback
			// text.
			ResourceManager rEnglish = new ResourceManager("Localization.Lang", typeof(Localization.Lang).Assembly);
			ResourceSet rsEnglish = rEnglish.GetResourceSet(new System.Globalization.CultureInfo("en-US"), true, true);

			ResourceManager rCurMgr = new ResourceManager("Localization.Lang", typeof(Localization.Lang).Assembly);
			ResourceSet rsCurrent = rCurMgr.GetResourceSet(System.Threading.Thread.CurrentThread.CurrentUICulture, true, true);

			// Bi-directional translations.
			foreach (System.Collections.DictionaryEntry english in rsEnglish)
			{
				string sKey = (string)english.Key;
				string sEnglishString = (string)english.Value;

				string sTranslatedString = rsCurrent.GetString(sKey);

                // When two keys share the same translated text, the first key's English text and
                // key are kept.
                if (sKey != null && sTranslatedString != null && !mTranslator.ContainsKey(sTranslatedString))
                {
					mTranslator.Add(sTranslatedString, new Tuple<string, string>(sEnglishString, sKey));
				}

			}
		}

		private static Dictionary<String, Tuple<String, String>> mTranslator = new Dictionary<String, Tuple<String, String>>();
	}
}

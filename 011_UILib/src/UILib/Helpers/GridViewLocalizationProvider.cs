/*
 * Supplies the grid's user-interface texts from Lang members in place of the built-in defaults.
 * The grid asks the provider for a text by id. GetLocalizedString matches that id against a fixed
 * set of cases and returns the chosen Lang value. Any id that is not listed is handed to the base
 * RadGridLocalizationProvider, so the grid keeps its stock text for it. The class holds no state,
 * so an id always maps to the same Lang member, and the shown text changes only when that member's
 * value changes.
 */
using Telerik.WinControls.UI.Localization;
using Localization;

namespace UILib.Helpers
{
    /// <summary>
    /// Translated texts for the grid controls
    /// </summary>
    public class GridViewLocalizationProvider : RadGridLocalizationProvider
    {
        /// <summary>
        /// The grid calls this with the id of each text it needs and displays the returned string.
        /// Only the ids named in the switch are overridden, and every other id keeps the base
        /// class's text.
        /// </summary>
        public override string GetLocalizedString(string id)
        {
            // Case labels are compared exactly and case-sensitively, so a text is overridden only
            // when the grid's id matches the label character for character. A null id matches no
            // case and reaches default. Several ids share one Lang member; for example,
            // Lang.Custom serves FilterFunctionsCustom, FilterOperatorCustom and
            // CustomFilterMenuItem, so editing that member changes all three.
            switch (id)
            {
                // The filter function cases start here. This label and FilterFunctionsCustom are
                // spelt with "Functions", and each takes effect only for the exact string the grid
                // passes.
                case "FilterFunctionsBetween":
                    return Lang.Between;
                case "FilterFunctionContains":
                    return Lang.Contains;
                case "FilterFunctionDoesNotContain":
                    return Lang.DoesNotContain;
                case "FilterFunctionEndsWith":
                    return Lang.EndsWith;
                case "FilterFunctionEqualTo":
                    return Lang.Equals;
                case "FilterFunctionGreaterThan":
                    return Lang.GreaterThan;
                case "FilterFunctionGreaterThanOrEqualTo":
                    return Lang.GreaterThanOrEqualTo;
                case "FilterFunctionIsEmpty":
                    return Lang.IsEmpty;
                case "FilterFunctionIsNull":
                    return Lang.IsNull;
                case "FilterFunctionLessThan":
                    return Lang.LessThan;
                case "FilterFunctionLessThanOrEqualTo":
                    return Lang.LessThanOrEqualTo;
                case "FilterFunctionNoFilter":
                    return Lang.NoFilter;
                case "FilterFunctionNotBetween":
                    return Lang.NotBetween;
                case "FilterFunctionNotEqualTo":
                    return Lang.NotEqualTo;
                case "FilterFunctionNotIsEmpty":
                    return Lang.IsNotEmpty;
                case "FilterFunctionNotIsNull":
                    return Lang.IsNotNull;
                case "FilterFunctionStartsWith":
                    return Lang.StartsWith;
                case "FilterFunctionsCustom":
                    return Lang.Custom;
                // The operator cases follow the function cases above. Between, Contains, EqualTo,
                // NoFilter and Custom reuse the same Lang members as their function counterparts.
                // The remaining operator ids use separate members, such as Lang.Endswith1 against
                // Lang.EndsWith, so the function and operator wording can differ and each must be
                // edited on its own.
                case "FilterOperatorBetween":
                    return Lang.Between;
                case "FilterOperatorContains":
                    return Lang.Contains;
                case "FilterOperatorDoesNotContain":
                    return Lang.Notcontains;
                case "FilterOperatorEndsWith":
                    return Lang.Endswith1;
                case "FilterOperatorEqualTo":
                    return Lang.Equals;
                case "FilterOperatorGreaterThan":
                    return Lang.Greaterthan1;
                case "FilterOperatorGreaterThanOrEqualTo":
                    return Lang.Greaterthanorequals;
                case "FilterOperatorIsEmpty":
                    return Lang.Isempty1;
                case "FilterOperatorIsNull":
                    return Lang.Isnull1;
                case "FilterOperatorLessThan":
                    return Lang.Lessthan1;
                case "FilterOperatorLessThanOrEqualTo":
                    return Lang.Lessthanorequals;
                case "FilterOperatorNoFilter":
                    return Lang.NoFilter;
                case "FilterOperatorNotBetween":
                    return Lang.Notbetween1;
                case "FilterOperatorNotEqualTo":
                    return Lang.Notequals;
                case "FilterOperatorNotIsEmpty":
                    return Lang.Notempty;
                case "FilterOperatorNotIsNull":
                    return Lang.Notnull;
                case "FilterOperatorStartsWith":
                    return Lang.Startswith1;
                // IsLike, NotIsLike, IsContainedIn and NotIsContainedIn exist only as operator ids
                // here and have no function counterpart in this switch.
                case "FilterOperatorIsLike":
                    return Lang.Like;
                case "FilterOperatorNotIsLike":
                    return Lang.Notlike;
                case "FilterOperatorIsContainedIn":
                    return Lang.Containedin;
                case "FilterOperatorNotIsContainedIn":
                    return Lang.Notcontainedin;
                case "FilterOperatorCustom":
                    return Lang.Custom;
                // These are the custom filter menu entry and the custom filter dialog's caption,
                // label, And/Or choices, buttons, Not check box and true/false texts. Lang.OK and
                // Lang.Cancel are also returned for the filter menu and expression form buttons,
                // so a change to either shows up in all three places.
                case "CustomFilterMenuItem":
                    return Lang.Custom;
                case "CustomFilterDialogCaption":
                    return Lang.RadgridviewFilterDialoglsqbrkt0rsqbrkt;
                case "CustomFilterDialogLabel":
                    return Lang.ShowRowsWherecolon;
                case "CustomFilterDialogRbAnd":
                    return Lang.And3;
                case "CustomFilterDialogRbOr":
                    return Lang.Or;
                case "CustomFilterDialogBtnOk":
                    return Lang.OK;
                case "CustomFilterDialogBtnCancel":
                    return Lang.Cancel;
                case "CustomFilterDialogCheckBoxNot":
                    return Lang.Not;
                case "CustomFilterDialogTrue":
                    return Lang.True;
                case "CustomFilterDialogFalse":
                    return Lang.False;
                // These are the filter menu texts: the available-filters header, search box, clear
                // entry, OK/Cancel and the All, all-search-result, Null and Not-null selection
                // entries.
                case "FilterMenuAvailableFilters":
                    return Lang.AvailableFilters;
                case "FilterMenuSearchBoxText":
                    return Lang.Search1;
                case "FilterMenuClearFilters":
                    return Lang.ClearFilter;
                case "FilterMenuButtonOK":
                    return Lang.OK;
                case "FilterMenuButtonCancel":
                    return Lang.Cancel;
                case "FilterMenuSelectionAll":
                    return Lang.All;
                case "FilterMenuSelectionAllSearched":
                    return Lang.AllSearchResult;
                case "FilterMenuSelectionNull":
                    return Lang.Null;
                case "FilterMenuSelectionNotNull":
                    return Lang.NotNull1;
                // Unlike most cases, this label is the English phrase itself, colon included, so
                // it matches only when the grid passes exactly that text. The same pattern is used
                // below for "Rule applies on:", "Condition", "Expression", "[Choose one]" and the
                // condition phrases.
                case "Filter by specific dates:":
                    return Lang.FilterBySpecificDatescolon;
                // These are the date shortcuts Today, Yesterday and During last 7 days.
                case "FilterFunctionToday":
                    return Lang.Today;
                case "FilterFunctionYesterday":
                    return Lang.Yesterday1;
                case "FilterFunctionDuringLast7days":
                    return Lang.DuringLast7Days;
                // The filter logical operators take Lang.AND4, Lang.OR1 and Lang.NOT1. These
                // members are separate from Lang.And3 and Lang.Or, which the custom filter
                // dialog's choices use, so the two places can show different wording.
                case "FilterLogicalOperatorAnd":
                    return Lang.AND4;
                case "FilterLogicalOperatorOr":
                    return Lang.OR1;
                case "FilterCompositeNotOperator":
                    return Lang.NOT1;
                // These menu item ids cover deleting rows, sorting, conditional formatting,
                // grouping, the column chooser, hiding, pinning, best fit and the clipboard and
                // edit actions.
                case "DeleteRowMenuItem":
                    return Lang.DeleteRow;
                case "SortAscendingMenuItem":
                    return Lang.SortAscending;
                case "SortDescendingMenuItem":
                    return Lang.SortDescending;
                case "ClearSortingMenuItem":
                    return Lang.ClearSorting;
                case "ConditionalFormattingMenuItem":
                    return Lang.ConditionalFormatting;
                case "GroupByThisColumnMenuItem":
                    return Lang.GroupByThisColumn;
                case "UngroupThisColumn":
                    return Lang.UngroupThisColumn;
                case "ColumnChooserMenuItem":
                    return Lang.ColumnChooser;
                case "HideMenuItem":
                    return Lang.HideColumn;
                case "HideGroupMenuItem":
                    return Lang.HideGroup;
                case "UnpinMenuItem":
                    return Lang.UnpinColumn;
                case "UnpinRowMenuItem":
                    return Lang.UnpinRow;
                // PinMenuItem takes Lang.PinnedState, while each of the four PinAt ids gets its
                // own member for its side.
                case "PinMenuItem":
                    return Lang.PinnedState;
                case "PinAtLeftMenuItem":
                    return Lang.PinAtLeft;
                case "PinAtRightMenuItem":
                    return Lang.PinAtRight;
                case "PinAtBottomMenuItem":
                    return Lang.PinAtBottom;
                case "PinAtTopMenuItem":
                    return Lang.PinAtTop;
                case "BestFitMenuItem":
                    return Lang.BestFit;
                case "PasteMenuItem":
                    return Lang.Paste;
                case "EditMenuItem":
                    return Lang.Edit1;
                case "ClearValueMenuItem":
                    return Lang.ClearValue;
                case "CopyMenuItem":
                    return Lang.Copy;
                case "CutMenuItem":
                    return Lang.Cut;
                // AddNewRowString takes Lang.ClickHereToAddANewRow.
                case "AddNewRowString":
                    return Lang.ClickHereToAddANewRow;
                // These are the conditional formatting dialog's caption, labels, group boxes,
                // check boxes and buttons. Its OK, Cancel, Remove and Apply buttons use
                // Conditional-prefixed Lang members rather than the shared Lang.OK and
                // Lang.Cancel.
                case "ConditionalFormattingCaption":
                    return Lang.ConditionalFormattingRulesManager;
                case "ConditionalFormattingLblColumn":
                    return Lang.FormatOnlyCellsWith;
                case "ConditionalFormattingLblName":
                    return Lang.RuleName;
                case "ConditionalFormattingLblType":
                    return Lang.CellValue;
                case "ConditionalFormattingLblValue1":
                    return Lang.Value11;
                case "ConditionalFormattingLblValue2":
                    return Lang.Value2;
                case "ConditionalFormattingGrpConditions":
                    return Lang.Rules1;
                case "ConditionalFormattingGrpProperties":
                    return Lang.RuleProperties;
                case "ConditionalFormattingChkApplyToRow":
                    return Lang.ApplyThisFormattingToEntireRow;
                case "ConditionalFormattingChkApplyOnSelectedRows":
                    return Lang.ApplyThisFormattingIfTheRowIsSelected;
                case "ConditionalFormattingBtnAdd":
                    return Lang.AddNewRule;
                case "ConditionalFormattingBtnRemove":
                    return Lang.ConditionalRemove;
                case "ConditionalFormattingBtnOK":
                    return Lang.ConditionalOK;
                case "ConditionalFormattingBtnCancel":
                    return Lang.ConditionalCancel;
                case "ConditionalFormattingBtnApply":
                    return Lang.ConditionalApply;
                case "Rule applies on:":
                    return Lang.RuleAppliesTo;
                case "Condition":
                    return Lang.ConditionalCondition;
                case "Expression":
                    return Lang.ConditionalExpression;
                // The condition choices are matched by their whole English phrase, with the
                // bracketed Value1/Value2 parts included. The Lang value therefore replaces the
                // entire phrase.
                case "[Choose one]":
                    return Lang.lsqbrktChooseOnersqbrkt;
                case "equals to [Value1]":
                    return Lang.EqualsTolsqbrktValue1rsqbrkt;
                case "is not equal to [Value1]":
                    return Lang.IsNotEqualTolsqbrktValue1rsqbrkt;
                case "starts with [Value1]":
                    return Lang.StartsWithlsqbrktValue1rsqbrkt;
                case "ends with [Value1]":
                    return Lang.EndsWithlsqbrktValue1rsqbrkt;
                case "contains [Value1]":
                    return Lang.ContainslsqbrktValue1rsqbrkt;
                case "does not contain [Value1]":
                    return Lang.DoesNotContainlsqbrktValue1rsqbrkt;
                case "is greater than [Value1]":
                    return Lang.IsGreaterThanlsqbrktValue1rsqbrkt;
                case "is greater than or equal [Value1]":
                    return Lang.IsGreaterThanOrEquallsqbrktValue1rsqbrkt;
                case "is less than [Value1]":
                    return Lang.IsLessThanlsqbrktValue1rsqbrkt;
                case "is less than or equal to [Value1]":
                    return Lang.IsLessThanOrEqualTolsqbrktValue1rsqbrkt;
                case "is between [Value1] and [Value2]":
                    return Lang.IsBetweenlsqbrktValue1rsqbrktAndlsqbrktValue2rsqbrkt;
                case "is not between [Value1] and [Value1]":
                    return Lang.IsNotBetweenlsqbrktValue1rsqbrktAndlsqbrktValue1rsqbrkt;
                // ConditionalFormattingLblFormat comes after the phrase cases. Case order does not
                // affect matching, so a new case can go anywhere, but each label may appear only
                // once because a duplicate case label does not compile.
                case "ConditionalFormattingLblFormat":
                    return Lang.ConditionalFormat;
                // ColumnChooserFormCaption reuses Lang.ColumnChooser, the same member that serves
                // ColumnChooserMenuItem, so the window caption and the menu entry always read
                // alike.
                case "ColumnChooserFormCaption":
                    return Lang.ColumnChooser;
                case "ColumnChooserFormMessage":
                    return Lang.DragAColumnHeaderFromTheNgridHereToRemoveItFromNtheCurrentView;
                // These cases cover the grouping panel's empty message and header, the text for a
                // grid with no data, and the caption of the composite filter error.
                case "GroupingPanelDefaultMessage":
                    return Lang.DragAColumnHereToGroupByThisColumn;
                case "GroupingPanelHeader":
                    return Lang.GroupBycolon;
                case "NoDataText":
                    return Lang.NoDataToDisplay;
                case "CompositeFilterFormErrorCaption":
                    return Lang.FilterError;
                // These are the expression editor's menu entry, window title, function category
                // names, the operator, constant and field panels, the description and the result
                // preview.
                case "ExpressionMenuItem":
                    return Lang.Expression;
                case "ExpressionFormTitle":
                    return Lang.ExpressionBuilder;
                case "ExpressionFormFunctions":
                    return Lang.Functions;
                case "ExpressionFormFunctionsText":
                    return Lang.Text;
                case "ExpressionFormFunctionsDateTime":
                    return Lang.DateTime;
                case "ExpressionFormFunctionsAggregate":
                    return Lang.Aggregate;
                case "ExpressionFormFunctionsLogical":
                    return Lang.Logical;
                case "ExpressionFormFunctionsMath":
                    return Lang.Math;
                case "ExpressionFormFunctionsOther":
                    return Lang.Other;
                case "ExpressionFormOperators":
                    return Lang.Operators;
                case "ExpressionFormConstants":
                    return Lang.Constants;
                case "ExpressionFormFields":
                    return Lang.Fields;
                case "ExpressionFormDescription":
                    return Lang.Description;
                case "ExpressionFormResultPreview":
                    return Lang.ResultPreview;
                // These are the operator tooltips in the expression form. And, Or and Not use
                // Lang.LogicalAND, LogicalOR and LogicalNOT, not the AND4/OR1/NOT1 members used
                // for filter logical operators.
                case "ExpressionFormTooltipPlus":
                    return Lang.Plus;
                case "ExpressionFormTooltipMinus":
                    return Lang.Minus;
                case "ExpressionFormTooltipMultiply":
                    return Lang.Multiply;
                case "ExpressionFormTooltipDivide":
                    return Lang.Divide;
                case "ExpressionFormTooltipModulo":
                    return Lang.Modulo;
                case "ExpressionFormTooltipEqual":
                    return Lang.Equal;
                case "ExpressionFormTooltipNotEqual":
                    return Lang.NotEqual;
                case "ExpressionFormTooltipLess":
                    return Lang.Less;
                case "ExpressionFormTooltipLessOrEqual":
                    return Lang.LessOrEqual;
                case "ExpressionFormTooltipGreaterOrEqual":
                    return Lang.GreaterOrEqual;
                case "ExpressionFormTooltipGreater":
                    return Lang.Greater;
                case "ExpressionFormTooltipAnd":
                    return Lang.LogicalAND;
                case "ExpressionFormTooltipOr":
                    return Lang.LogicalOR;
                case "ExpressionFormTooltipNot":
                    return Lang.LogicalNOT;
                // These three button ids return an empty string instead of falling through to
                // default, so this provider gives those buttons no caption. Their tooltips still
                // come from the ExpressionFormTooltip cases above.
                case "ExpressionFormAndButton":
                    return string.Empty;
                case "ExpressionFormOrButton":
                    return string.Empty;
                case "ExpressionFormNotButton":
                    return string.Empty;
                case "ExpressionFormOKButton":
                    return Lang.OK;
                case "ExpressionFormCancelButton":
                    return Lang.Cancel;
                // Every id not listed, null included, goes to the base provider and keeps its
                // stock text. Any new id the grid asks for stays that way until a case is added
                // here.
                default:
                    return base.GetLocalizedString(id);
            }
        }
    }
}

/*
 * Selection control kinds numbered from 1. As a result, default(SelectionType) is 0, which matches
 * no named member.
 */
namespace GartaTra.UI.Enums
{
    public enum SelectionType
    {
        Button = 1,
        CheckBox,
        RadioButton,
        MultipleButton,
        SingleCheckBox,
        MultipleRadioButton,
    }
}

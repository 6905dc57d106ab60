/*
 * Contract for an input control: enabled, required and visibility state plus self-validation.
 */
using System.Windows;

namespace TimeMachine
{
    public interface IControl
    {
        bool IsEnabled { get; set; }
        bool IsRequired { get; set; }
        Visibility Visibility { get; set; }
        bool Validate();
    }
}

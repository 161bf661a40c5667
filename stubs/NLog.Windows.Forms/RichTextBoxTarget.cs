// Stand-in for NLog.Windows.Forms (NuGet does not serve it here): only the members that the
// program calls. Each event goes as a line into the named RichTextBox of the named open form.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using NLog.Conditions;
using NLog.Targets;

namespace NLog.Windows.Forms
{
    [Target("RichTextBox")]
    public sealed class RichTextBoxTarget : TargetWithLayout
    {
        public string? FormName { get; set; }
        public string? ControlName { get; set; }

        /// <summary>The first rule whose condition holds colours the line.</summary>
        public IList<RichTextBoxRowColoringRule> RowColoringRules { get; } = new List<RichTextBoxRowColoringRule>();

        protected override void Write(LogEventInfo logEvent)
        {
            string line = RenderLogEvent(Layout, logEvent);
            Form? form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == FormName);
            if (form?.Controls.Find(ControlName, true).FirstOrDefault() is not RichTextBox box || !box.IsHandleCreated)
            {
                return;
            }
            RichTextBoxRowColoringRule? rule = RowColoringRules.FirstOrDefault(r => true.Equals(r.Condition.Evaluate(logEvent)));
            // Asynchronous, so that a thread that logs never waits for the form's thread.
            box.BeginInvoke(new Action(() =>
            {
                box.SelectionStart = box.TextLength;
                box.SelectionColor = rule == null ? box.ForeColor : Color.FromName(rule.FontColor);
                box.SelectionBackColor = rule == null ? box.BackColor : Color.FromName(rule.BackgroundColor);
                box.AppendText(line + Environment.NewLine);
            }));
        }
    }

    public sealed class RichTextBoxRowColoringRule
    {
        public RichTextBoxRowColoringRule(string condition, string fontColor, string backgroundColor)
        {
            Condition = condition;
            FontColor = fontColor;
            BackgroundColor = backgroundColor;
        }

        public ConditionExpression Condition { get; }
        public string FontColor { get; }
        public string BackgroundColor { get; }
    }
}

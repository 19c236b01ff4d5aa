/*
 * Wraps a StringBuilder holding one block of text, which Text replaces and Append and AppendLine
 * extend; Text and ToString both return the current contents as a new string.
 */
using System.Text;

namespace GARDETOR.Common.Core.Print {
    internal class ParagraphObject : IParagraphObject {
        StringBuilder sbText = new StringBuilder();

        public ParagraphObject(string text) {
            this.sbText.Append(text);
        }

        public string Text {
            get { return this.sbText.ToString(); }
            set {
                // Empties the builder in place; a null value then appends nothing and leaves the
                // text empty.
                this.sbText.Remove(0, this.sbText.Length);
                this.sbText.Append(value);
            }
        }

        public void Append(string text) {
            this.sbText.Append(text);
        }

        public void AppendLine(string line) {
            // Adds Environment.NewLine after the given line.
            this.sbText.AppendLine(line);
        }

        public void AppendLine() {
            this.sbText.AppendLine();
        }

        public override string ToString() {
            return this.sbText.ToString();
        }
    }
}

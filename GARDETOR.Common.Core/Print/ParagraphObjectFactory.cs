/*
 * Creates ParagraphObject instances behind IParagraphObject; the parameterless overload starts
 * with empty text.
 */
namespace GARDETOR.Common.Core.Print {
    public static class ParagraphObjectFactory {
        public static IParagraphObject Create(string text) {
            return new ParagraphObject(text);
        }

        public static IParagraphObject Create() {
            return new ParagraphObject("");
        }
    }
}

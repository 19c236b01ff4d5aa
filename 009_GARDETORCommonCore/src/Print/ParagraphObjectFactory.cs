namespace GARDETOR.Common.Core.Print {
    public static class ParagraphObjectFactory {
        public static IParagraphObject Create(string text) {
            IParagraphObject item = new ParagraphObject(text);
            return item;
        }

        public static IParagraphObject Create() {
            // Starts with empty text so appends begin from nothing.
            IParagraphObject item = new ParagraphObject("");
            return item;
        }
    }
}

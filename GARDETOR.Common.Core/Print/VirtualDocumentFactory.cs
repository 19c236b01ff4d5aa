/*
 * Creates string-based virtual documents from nothing, from a level-keyed template, or from a
 * single paragraph format, the latter two optionally with a teaser paragraph object. Only the
 * overloads that take a teaser check their arguments: the template one needs a non-null template
 * with a level-0 format, the format one a non-null format, and both throw Exception otherwise. The
 * overloads without a teaser pass a null template or format on to StringDocument as given.
 */
using GARDETOR.Common.Core.Print.VirtualDocumentString;
using System;

namespace GARDETOR.Common.Core.Print {
    public static class VirtualDocumentFactory {
        public static IVirtualDocument CreateStringDocument() {
            return new StringDocument();
        }
        public static IVirtualDocument CreateStringDocument(IVirtualDocumentTemplate template) {
            return new StringDocument(template);
        }
        public static IVirtualDocument CreateStringDocument(IVirtualDocumentTemplate template, IParagraphObject teaser) {
            if (template == null) {
                throw new Exception("Programmatischer Fehler: template darf nicht null sein!");
            } 
            // GetFormat returns null for a level that has no entry, so this rejects both a
            // template lacking level 0 and one storing null there.
            if (template.GetFormat(0) == null) {
                throw new Exception("Programmatischer Fehler: Level0 Format von template darf nicht null sein!");
            }

            return new StringDocument(template, teaser);
        }
        public static IVirtualDocument CreateStringDocument(IParagraphFormat format) {
            return new StringDocument(format);
        }
        public static IVirtualDocument CreateStringDocument(IParagraphFormat format, IParagraphObject teaser) {
            if (format == null) {
                throw new Exception("Programmatischer Fehler: format darf nicht null sein!");
            }

            return new StringDocument(format, teaser);
        }
    }
}

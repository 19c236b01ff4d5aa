/*
 * Reads and writes INI text line by line through a serialization stream. Deserialize builds a
 * document whose own nameless section collects entries that appear before the first [name] header.
 * Comment lines are buffered and attached as the description of the next section or entry.
 * Serialize writes the nameless section first, then each named section separated by blank lines.
 * Both directions do nothing unless the global authorization manager reports that it is
 * initialized.
 */
using System;
using System.Globalization;

namespace GARDETOR.Common.Core.Data.Ini
{
  internal class IniSerializer
    : ISerializer<IIniDocument>
  {
    protected IIniFactory _iniFactory;

    private const string COMMENTARYIDENTIFIER = ";";
    private const string SECTIONOPENIDENTIFIER = "[";
    private const string SECTIONCLOSEIDENTIFIER = "]";
    private const string ENTRYNAMEVALUESEPERATOR = "=";

    #region ICultureSpecific Members

    public CultureInfo CultureInformation { get; }

    #endregion ICultureSpecific Members

    public IniSerializer(
      IIniFactory iniFactory
      )
    {
      _iniFactory = iniFactory;
      CultureInformation = _iniFactory.CultureInformation;
    }

    #region ISerializer<IIniDocument> Members

    public IIniDocument Deserialize(
      ISerializationStreamReader streamReader
      )
    {
      // Returns null rather than an empty document when the authorization manager is not
      // initialized.
      if (!Global.Core.AuthorizationManagerDefault.Initialized)
      {
        return null;
      }

      IIniDocument iniDocument = _iniFactory.CreateIniDocument();
      string line = null;
      // The document itself serves as the nameless section until a header line is read.
      IIniSection currentSection = iniDocument;
      string comment = null;
      // Stays true only until the first section or entry is read, so only a comment block at the
      // very top can become the document description.
      bool commentToFirstSection = true;

      while (!streamReader.EndOfStream)
      {
        // Lines are trimmed first, so indentation and trailing spaces never reach names, values or
        // comments.
        line = streamReader.ReadString().Trim();

        if (line.StartsWith(
          COMMENTARYIDENTIFIER
          ))
        {
          if (line.Length == COMMENTARYIDENTIFIER.Length)
          {
            line = "";
          }
          else
          {
            // Remove the identifier from the comment
            line = line.Substring(COMMENTARYIDENTIFIER.Length);
          }

          // Consecutive comment lines are joined with Environment.NewLine: ";a" then ";b" gives
          // "a", a newline, then "b".
          if (comment != null)
          {
            // if value is not null, we have more than one comment line that are following
            comment += string.Format(
              "{0}{1}",
              Environment.NewLine,
              line
              );
          }
          else
          {
            comment = line;
          }

          continue;
          // comment lines are for the following entry/section
        }
        else
        if (
          line.StartsWith(SECTIONOPENIDENTIFIER)
          &&
          line.EndsWith(SECTIONCLOSEIDENTIFIER)
          )
        {
          // "[]" is rejected, but "[ ]" passes and yields a section whose name is one space.
          if (line.Length == SECTIONOPENIDENTIFIER.Length + SECTIONCLOSEIDENTIFIER.Length)
          {
            throw new System.NotSupportedException("Ini Format Failure. A section name must not be empty.");
          }

          commentToFirstSection = false;
          // Each new section is added directly to the document's collection, so sections read here
          // never nest.
          currentSection = _iniFactory.CreateIniSection(
            line.Substring(
                SECTIONOPENIDENTIFIER.Length,
                line.Length - (SECTIONOPENIDENTIFIER.Length + SECTIONCLOSEIDENTIFIER.Length)),
            comment
            );

          iniDocument.IniSections.Add(currentSection);
          comment = null;
        }
        else
        if (
          line.Contains(ENTRYNAMEVALUESEPERATOR)
          &&
          !line.StartsWith(ENTRYNAMEVALUESEPERATOR)
          )
        {
          commentToFirstSection = false;
          // The line splits at the first '=' only: "key = a=b" gives name "key" and value "a=b",
          // while "key=" leaves the value null.
          int valueSeperatorIndex = line.IndexOf(ENTRYNAMEVALUESEPERATOR);
          string entryName = line.Substring(0, valueSeperatorIndex).Trim();
          string entryValue = null;
          if (valueSeperatorIndex < line.Length - 1)
          {
            entryValue = line.Substring(valueSeperatorIndex + 1).Trim();
          }

          IIniEntry iniEntry = _iniFactory.CreateIniEntry(
            entryName,
            entryValue,
            comment
            );

          currentSection.Add(
            iniEntry
            );

          comment = null;
        }
        else
        if (
          string.IsNullOrWhiteSpace(line)
          &&
          comment != null
          &&
          commentToFirstSection
          &&
          currentSection == iniDocument
          )
        {
          // Set comment of nameless section, if its the first comment block.
          currentSection.Description = comment;
          // done
          commentToFirstSection = false;
          // Reset comment
          comment = null;
        }
        else
        if (
          string.IsNullOrWhiteSpace(line))
        {
          // Reset comment
          comment = null;
        }
      }

      // Lines that match no branch, such as text without '=' or a line starting with '=', were
      // skipped and kept the pending comment. A blank line dropped the pending comment unless it
      // ended the top comment block, which became the document description.
      return iniDocument;
    }

    public void Serialize(
      ISerializationStreamWriter streamWriter,
      IIniDocument objectToSerialize
      )
    {
      if (!Global.Core.AuthorizationManagerDefault.Initialized)
      {
        return;
      }

      // The nameless section is written first, and a blank line follows only if it produced
      // output.
      if (SectionToString(
        objectToSerialize,
        streamWriter
        )
        )
      {
        streamWriter.WriteString("");
      }

      bool firstSection = true;
      foreach (IIniSection iniSection in
        objectToSerialize.IniSections
        )
      {
        if (!firstSection)
        {
          streamWriter.WriteString("");
        }
        firstSection = false;
        SectionToString(
          iniSection,
          streamWriter
          );
      }

      streamWriter.Flush();
    }

    private bool SectionToString(
      IIniSection section,
      ISerializationStreamWriter streamWriter
      )
    {
      bool valueToReturn = false;

      // Add commentary for section.
      valueToReturn = AppendCommentary(
        section.Description,
        streamWriter
        );

      // Section name needs to be null or empty, if there was no Ini commentar for first section
      if (string.IsNullOrEmpty(section.Name))
      {
        // A blank line after the nameless section's comment lets Deserialize read that comment
        // back as the document description, instead of attaching it to the first entry.
        if (valueToReturn)
        {
          streamWriter.WriteString("");
        }
      }
      else
      {
        streamWriter.WriteString(
          string.Format(
            "{0}{1}{2}",
            SECTIONOPENIDENTIFIER,
            section.Name,
            SECTIONCLOSEIDENTIFIER
            )
          );
        valueToReturn = true;
      }

      foreach (IIniEntry entry in
        section
        )
      {
        EntryToString(
          entry,
          streamWriter
          );
        valueToReturn = true;
      }

      return valueToReturn;
    }

    private void EntryToString(
      IIniEntry entry,
      ISerializationStreamWriter streamWriter
      )
    {
      AppendCommentary(
        entry.Description,
        streamWriter
        );
      // A null value formats as empty text, giving "name=", which Deserialize reads back as a null
      // value.
      streamWriter.WriteString(
        string.Format(
          "{0}{1}{2}",
          entry.Name,
          ENTRYNAMEVALUESEPERATOR,
          entry.Value
          )
        );
    }

    private bool AppendCommentary(
      string commentary,
      ISerializationStreamWriter streamWriter
      )
    {
      if (
        commentary == null
        ||
        commentary == ""
        )
      {
        return false;
      }

      // Each line of the description becomes its own ';'-prefixed line, with carriage returns
      // stripped.
      string[] lines = StringHelper.Split(
        commentary,
        Environment.NewLine,
        true
        );

      if (lines != null)
      {
        foreach (string line in
          lines
          )
        {
          string lineToAppend = line.Replace(
            "\r",
            ""
            );
          streamWriter.WriteString(
            string.Format(
              "{0}{1}",
              COMMENTARYIDENTIFIER,
              lineToAppend
              )
            );
        }
        return true;
      }
      return false;
    }

    #endregion ISerializer<IIniDocument> Members
  }
}

/*
 * Reads every static string property of the Database assembly's two resource classes through
 * reflection and requires each to yield non-empty text, which shows the embedded texts are found.
 */
using System.Linq;
using System.Reflection;
using Xunit;

namespace GARDETOR.Tests
{
    /// <summary>
    /// The message texts of the Database assembly are embedded and found by their resource classes.
    /// </summary>
    public class DatabaseResourcesTests
    {
        [Fact]
        public void EveryDatabaseResourceReturnsItsText()
        {
            Assembly assembly = typeof(GARDETOR.Common.Database.Resources.Exceptions).Assembly;
            // The classes are named by string and fetched with GetType(name, true), which throws
            // if a name is not found.
            foreach (string typeName in new[] { "GARDETOR.Common.Database.Resources.Exceptions", "GARDETOR.Common.Database.Resources.ValidationRules" })
            {
                var properties = assembly.GetType(typeName, true)
                    .GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(p => p.PropertyType == typeof(string))
                    .ToList();
                // Without this, a class with no string properties would pass the loop below
                // without checking anything.
                Assert.NotEmpty(properties);
                foreach (PropertyInfo property in properties)
                {
                    Assert.False(string.IsNullOrEmpty((string)property.GetValue(null)), typeName + "." + property.Name);
                }
            }
        }
    }
}

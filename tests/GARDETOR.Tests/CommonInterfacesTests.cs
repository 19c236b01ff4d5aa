/*
 * Checks that the interface assembly loads whole under Mono and that two of its types sit where
 * the rest of the code expects them.
 */
using System.Linq;
using Xunit;

namespace GARDETOR.Tests
{
    /// <summary>
    /// The interface assembly loads whole under Mono.
    /// </summary>
    public class CommonInterfacesTests
    {
        [Fact]
        public void InterfaceAssemblyLoadsEveryType()
        {
            // GetTypes throws ReflectionTypeLoadException when any type cannot load, so getting
            // the array at all proves every type loaded.
            var types = typeof(GARDETOR.Common.Database.MetaQuery.IMetaQuery).Assembly.GetTypes();
            Assert.Contains(types, t => t.FullName == "GARDETOR.Common.UI.InformationDisplay.IMsgBox");
            Assert.DoesNotContain(types, t => t.FullName == "GARDETOR.Common.UI.IMsgBox");
            // The row rule interface of the Database assembly must still count as a Core
            // validation rule.
            Assert.True(typeof(GARDETOR.Common.Core.Data.Validation.IValidationRule)
                .IsAssignableFrom(typeof(GARDETOR.Common.Database.Data.Validation.IValidationRuleRow)));
        }
    }
}

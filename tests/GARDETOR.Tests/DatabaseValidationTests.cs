/*
 * Checks validation of single values against a column schema, the per-column rule set of a row
 * template, and column domain values. The Column helper fixes every schema argument except name,
 * type, nullability, scale precision and character length. The tests pass -1 for whichever of the
 * last two does not apply to the type. The expected error messages start with the column name and
 * a colon.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Licensing;
using GARDETOR.Common.Database;
using GARDETOR.Common.Database.Data;
using GARDETOR.Common.Database.Data.Domain;
using GARDETOR.Common.Database.Data.Validation;
using GARDETOR.Common.Database.Schema;
using Xunit;

namespace GARDETOR.Tests
{
    /// <summary>
    /// Jobs: validation of values against their column schema, and column domains.
    /// </summary>
    public class DatabaseValidationTests
    {
        private static IColumnSchema Column(string name, Type type, bool isNullable, int scalePrecision, int charMaxLength)
        {
            return GARDETOR.Global.Database.Schema.ColumnSchemaFactory.Create(name, name, type, "", isNullable, null, -1, scalePrecision, false, charMaxLength, false, null);
        }

        [Fact]
        public void ColumnRuleChecksRequiredValueLengthAndDecimalPlaces()
        {
            DatabaseEnvironment.Ensure();
            // Name is not nullable and allows at most 5 characters. Price is a nullable decimal
            // with scale precision 1.
            var name = new ValidationRuleColumnSchema(Column("Name", typeof(string), false, -1, 5));
            var price = new ValidationRuleColumnSchema(Column("Price", typeof(decimal), true, 1, -1));

            Assert.True(name.Validate("Anna", null, CultureInfo.InvariantCulture).IsValid);
            IValidationResult tooLong = name.Validate("Anna Maria", null, CultureInfo.InvariantCulture);
            Assert.False(tooLong.IsValid);
            // "Anna Maria" has 10 characters, which is over the limit of 5.
            Assert.Equal("Name: The length must be less than or equal to 5.", tooLong.ErrorMessage);
            IValidationResult missing = name.Validate(null, null, CultureInfo.InvariantCulture);
            Assert.False(missing.IsValid);
            Assert.Equal("Name: The value must not be empty.", missing.ErrorMessage);
            // Null is valid for Price because that column is nullable, while Name gave the
            // empty-value message above.
            Assert.True(price.Validate(null, null, CultureInfo.InvariantCulture).IsValid);
            Assert.True(price.Validate(1.5m, null, CultureInfo.InvariantCulture).IsValid);
            // Scale precision 1 accepts 1.5 but rejects 1.55, which has two decimal places.
            Assert.False(price.Validate(1.55m, null, CultureInfo.InvariantCulture).IsValid);
        }

        [Fact]
        public void TemplateRuleSetValidatesAColumnOfItsTable()
        {
            DatabaseEnvironment.Ensure();
            IColumnSchema id = Column("Id", typeof(int), false, -1, -1);
            IColumnSchema name = Column("Name", typeof(string), false, -1, 5);
            ITableSchema tableSchema = GARDETOR.Global.Database.Schema.TableSchemaFactory.Create(WorkspaceTypeDatabase.SQLite, "", "Person", new[] { id, name }, new[] { id });
            // The template gets an empty column dictionary, and the test expects no column
            // constraints for Name.
            var template = new DataRowTemplate("default", "", tableSchema, new Dictionary<IColumnIdentifier, Tuple<object, IColumnDomain>>());

            IValidationRuleSet ruleSet = template.GetValidationRuleSetColumn(name.ColumnIdentifier);

            // The rule set carries Name's length limit of 5, so "Anna" passes and "Anna Maria"
            // fails.
            Assert.True(ruleSet.Validate("Anna", null, CultureInfo.InvariantCulture).IsValid);
            Assert.False(ruleSet.Validate("Anna Maria", null, CultureInfo.InvariantCulture).IsValid);
            Assert.Empty(template.GetColumnConstraints(name.ColumnIdentifier));
        }

        [Fact]
        public void ColumnOfATableHasOneColumnRule()
        {
            DatabaseEnvironment.Ensure();
            IColumnSchema id = Column("Id", typeof(int), false, -1, -1);
            IColumnSchema name = Column("Name", typeof(string), false, -1, 5);
            ITableSchema tableSchema = GARDETOR.Global.Database.Schema.TableSchemaFactory.Create(WorkspaceTypeDatabase.SQLite, "", "Person", new[] { id, name }, new[] { id });
            var template = new DataRowTemplate("default", "", tableSchema, new Dictionary<IColumnIdentifier, Tuple<object, IColumnDomain>>());

            IValidationRuleSet ruleSet = template.GetValidationRuleSetColumn(name.ColumnIdentifier);

            // There is exactly one rule, and its ColumnSchema must be the very object in the table
            // schema's columns, not a copy.
            Assert.Same(tableSchema.Columns[name.ColumnIdentifier], ((ValidationRuleColumnSchemaProperties)ruleSet.ValidationRules.Cast<IValidationRule>().Single()).ColumnSchema);
        }

        [Fact]
        public void DomainValuesStopAtTheGate()
        {
            DatabaseEnvironment.Ensure();

            // A domain value is a Core property, and properties are refused.
            Assert.Throws<AuthorizationException>(() => new ColumnDomainValue("yes", true));
        }
    }
}

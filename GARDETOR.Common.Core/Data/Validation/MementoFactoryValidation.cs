/*
 * Translates validation results and validation rules between their live objects and their stored
 * dump forms for the global memento system. The constructor subscribes two handlers. One answers
 * create-memento requests by picking a dump class from the requested memento type and building it
 * from the property set representation and the meta information lookup table. The other answers
 * create-originator requests by reading a dump's fields and constructing the matching live rule.
 * Each static factory first checks the shared authorization manager and returns null when it is
 * not initialized, and a null result leaves the request's Result as it was. Nested values, such as
 * a rule set's rules, are turned back into originators through the memento manager, and the
 * generic value-range rule is built by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Resources;
using GARDETOR.Common.Core;
using GARDETOR.Global;

namespace GARDETOR.Common.Core.Data.Validation
{
    public class MementoFactoryValidation
    {
        #region Constructors

        public MementoFactoryValidation()
        {
            // Creating an instance is what hooks these conversions into the memento system; until
            // then no validation type is answered here. Both handlers are added with
            // DelegateOrder.Last, and because they write Result only when they produce something,
            // they never clear a Result for a type they do not know.
            GARDETOR.Global.Core.Memento.AddCreateMementoRequestHandler(Memento_OnCreateMementoRequest, DelegateOrder.Last); 
            GARDETOR.Global.Core.Memento.AddCreateOriginatorRequestHandler(Memento_OnCreateOriginatorRequest, DelegateOrder.Last);
        }

        #endregion Constructors

        #region Methods

        #region event implementation

        /// <summary>
        /// Chooses the live type by comparing args.OriginatorType against each rule class in turn.
        /// The interface test comes first, so any type implementing IValidationResult, not only
        /// ValidationResult itself, is rebuilt as a ValidationResult. Exact type equality is used
        /// for the other classes, so a subclass of, say, ValidationRuleMandatory matches none of
        /// the branches and resultMemento stays null.
        /// </summary>
        private void Memento_OnCreateOriginatorRequest(ICreateOriginatorRequestEventArgs args)
        {
            IMementoOriginator resultMemento = null;
            if (GARDETOR.Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.OriginatorType, typeof(IValidationResult)))
            {
                resultMemento = CreateValidationResultOriginator(args.Memento);
            }
            else if (args.OriginatorType.Equals(typeof(ValidationRuleSet)))
            {
                resultMemento = CreateValidationRuleSetOriginator(args.Memento);
            }
            else if (args.OriginatorType.Equals(typeof(ValidationRuleMandatory)))
            {
                resultMemento = CreateValidationRuleMandatoryOriginator(args.Memento);
            }
            else if (args.OriginatorType.Equals(typeof(ValidationRuleNumericMaxNumberOfDecimalPlaces)))
            {
                resultMemento = CreateValidationRuleNumericMaxNumberOfDecimalPlacesOriginator(args.Memento);
            }
            else if (args.OriginatorType.Equals(typeof(ValidationRuleNumericPositive)))
            {
                resultMemento = CreateValidationRuleNumericPositiveOriginator(args.Memento);
            }
            else if (args.OriginatorType.Equals(typeof(ValidationRuleStringExactLength)))
            {
                resultMemento = CreateValidationRuleStringExactLengthOriginator(args.Memento);
            }
            else if (args.OriginatorType.Equals(typeof(ValidationRuleStringMandatory)))
            {
                resultMemento = CreateValidationRuleStringMandatoryOriginator(args.Memento);
            }
            else if (args.OriginatorType.Equals(typeof(ValidationRuleStringMaxLength)))
            {
                resultMemento = CreateValidationRuleStringMaxLengthOriginator(args.Memento);
            }
            else if (args.OriginatorType.Equals(typeof(ValidationRuleStringNoSpecialCharacters)))
            {
                resultMemento = CreateValidationRuleStringNoSpecialCharactersOriginator(args.Memento);
            }
            else if (args.OriginatorType.Equals(typeof(ValidationRuleType)))
            {
                resultMemento = CreateValidationRuleTypeOriginator(args.Memento);
            }
            else if (args.OriginatorType.IsGenericType && args.OriginatorType.GetGenericTypeDefinition().Equals(typeof(ValidationRuleValueRange<>)))
            {
                // The generic range rule is matched on its open definition, so
                // ValidationRuleValueRange<int> and ValidationRuleValueRange<decimal> both reach
                // this branch; the type argument is recovered later from the memento's meta
                // information.
                resultMemento = CreateValidationRuleValueRangeOriginator(args.Memento);
            }
            else if (args.OriginatorType.Equals(typeof(ValidationRuleValueCombination)))
            {
                resultMemento = CreateValidationRuleValueCombinationOriginator(args.Memento);
            }
            else if (args.OriginatorType.Equals(typeof(ValidationRuleValueList)))
            {
                resultMemento = CreateValidationRuleValueListOriginator(args.Memento);
            }

            // Writing only a non-null result means an unknown type, or a factory that refused
            // because authorization is not initialized, leaves Result untouched instead of setting
            // it to null.
            if (resultMemento != null)
            {
                args.Result = resultMemento;
            }
        }

        /// <summary>
        /// Mirror of the originator dispatch, keyed on the dump class requested as memento type.
        /// Each factory returns an interface such as IValidationRule, and the as IMemento
        /// conversion turns it into the memento the request expects; an object that does not
        /// implement IMemento becomes null here and is dropped by the check below.
        /// </summary>
        private void Memento_OnCreateMementoRequest(ICreateMementoRequestEventArgs args)
        {
            IMemento resultMemento = null;
            if (GARDETOR.Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.MementoType, typeof(IValidationResult)))
            {
                resultMemento = CreateValidationResult(args) as IMemento;
            }
            else if (args.MementoType.Equals(typeof(ValidationRuleSetDump)))
            {
                resultMemento = CreateValidationRuleSet(args) as IMemento;
            }
            else if (args.MementoType.Equals(typeof(ValidationRuleMandatoryDump)))
            {
                resultMemento = CreateValidationRuleMandatory(args) as IMemento;
            }
            else if (args.MementoType.Equals(typeof(ValidationRuleNumericMaxNumberOfDecimalPlacesDump)))
            {
                resultMemento = CreateValidationRuleNumericMaxNumberOfDecimalPlaces(args) as IMemento;
            }
            else if (args.MementoType.Equals(typeof(ValidationRuleNumericPositiveDump)))
            {
                resultMemento = CreateValidationRuleNumericPositive(args) as IMemento;
            }
            else if (args.MementoType.Equals(typeof(ValidationRuleStringExactLengthDump)))
            {
                resultMemento = CreateValidationRuleStringExactLength(args) as IMemento;
            }
            else if (args.MementoType.Equals(typeof(ValidationRuleStringMandatoryDump)))
            {
                resultMemento = CreateValidationRuleStringMandatory(args) as IMemento;
            }
            else if (args.MementoType.Equals(typeof(ValidationRuleStringMaxLengthDump)))
            {
                resultMemento = CreateValidationRuleStringMaxLength(args) as IMemento;
            }
            else if (args.MementoType.Equals(typeof(ValidationRuleStringNoSpecialCharactersDump)))
            {
                resultMemento = CreateValidationRuleStringNoSpecialCharacters(args) as IMemento;
            }
            else if (args.MementoType.Equals(typeof(ValidationRuleTypeDump)))
            {
                resultMemento = CreateValidationRuleType(args) as IMemento;
            }
            else if (args.MementoType.IsGenericType && args.MementoType.GetGenericTypeDefinition().Equals(typeof(ValidationRuleValueRangeDump<>)))
            {
                // As on the originator side, the generic dump is matched by its open definition
                // ValidationRuleValueRangeDump<>, whatever its type argument.
                resultMemento = CreateValidationRuleValueRange(args) as IMemento;
            }
            else if (args.MementoType.Equals(typeof(ValidationRuleValueCombinationDump)))
            {
                resultMemento = CreateValidationRuleValueCombination(args) as IMemento;
            }
            else if (args.MementoType.Equals(typeof(ValidationRuleValueListDump)))
            {
                resultMemento = CreateValidationRuleValueList(args) as IMemento;
            }

            if (resultMemento != null)
            {
                args.Result = resultMemento;
            }
        }
        #endregion event implementation

        #region validation result

        /// <summary>
        /// Rebuilds a ValidationResult from its IsValid flag, error message and rule. The memento
        /// must implement IValidationResult; otherwise the as cast gives null and the property
        /// reads throw.
        /// </summary>
        public static IMementoOriginator CreateValidationResultOriginator(IMemento memento)
        {
            // Same guard as in every factory in this class: returning null tells the handler that
            // nothing was produced.
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            var validationResult = (memento as IValidationResult);
            // The stored ValidationRule is handed over as it is, without going through
            // ConvertToOriginator as the rule set's rules do.
            return (new ValidationResult(validationResult.IsValid, validationResult.ErrorMessage, validationResult.ValidationRule));
        }

        public static IValidationResult CreateValidationResult(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            // The dump is built from the property set representation, with the lookup table passed
            // along for meta information.
            return new ValidationResultDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }

        #endregion validation result
        
        #region validation rule mandatory
        
        public static IMementoOriginator CreateValidationRuleMandatoryOriginator(IMemento memento)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            // Only TreatWhiteSpaceAsNull is carried over, so that flag is the whole restored state
            // of this rule.
            return (new ValidationRuleMandatory((memento as ValidationRuleMandatoryDump).TreatWhiteSpaceAsNull));
        }

        public static IValidationRule CreateValidationRuleMandatory(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            return new ValidationRuleMandatoryDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }

        #endregion validation rule mandatory

        #region validation rule numeric max decimal places
        
        public static IMementoOriginator CreateValidationRuleNumericMaxNumberOfDecimalPlacesOriginator(IMemento memento)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            // The stored MaxNumberOfDecimalPlaces goes straight into the constructor.
            return (new ValidationRuleNumericMaxNumberOfDecimalPlaces((memento as ValidationRuleNumericMaxNumberOfDecimalPlacesDump).MaxNumberOfDecimalPlaces));
        }

        public static IValidationRule CreateValidationRuleNumericMaxNumberOfDecimalPlaces(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            return new ValidationRuleNumericMaxNumberOfDecimalPlacesDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }
        #endregion validation rule numeric max decimal places
        
        #region validation rule numeric positive
        
        public static IMementoOriginator CreateValidationRuleNumericPositiveOriginator(IMemento memento)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            // This rule carries no stored settings, so the memento is not read and a default
            // instance is returned.
            return (new ValidationRuleNumericPositive());
        }

        public static IValidationRule CreateValidationRuleNumericPositive(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            return new ValidationRuleNumericPositiveDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }
        #endregion validation rule numeric positive
        
        #region validation rule set
        
        public static IMementoOriginator CreateValidationRuleSetOriginator(IMemento memento)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            // The memento must be a ValidationRuleSetDump; any other type makes the cast null and
            // the next statement throw.
            ValidationRuleSetDump validationRuleSetDump = (memento as ValidationRuleSetDump);
            // The stored rule list holds mementos, and ConvertToOriginator turns them into live
            // rules first. If the converted object is not an IEnumerable<IValidationRule>, the as
            // cast passes null to the ValidationRuleSet constructor.
            IEnumerable<IValidationRule> validationRules =
                GARDETOR.Global.Core.Memento.MementoManager.ConvertToOriginator(validationRuleSetDump.ValidationRules) as IEnumerable<IValidationRule>;

            // StopOnFirstInvalidity is restored alongside the rules, so a set keeps that setting
            // through a save and load.
            return (new ValidationRuleSet(validationRuleSetDump.StopOnFirstInvalidity, validationRules));
        }

        public static IValidationRuleSet CreateValidationRuleSet(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            return new ValidationRuleSetDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }
        #endregion validation rule set
        
        #region validation rule string exact length
        
        public static IMementoOriginator CreateValidationRuleStringExactLengthOriginator(IMemento memento)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            ValidationRuleStringExactLengthDump validationRuleStringExactLengthDump =
                (memento as ValidationRuleStringExactLengthDump);

            return (new ValidationRuleStringExactLength(validationRuleStringExactLengthDump.ExactLength,
                                                        validationRuleStringExactLengthDump.TrimWhiteSpace));
        }

        public static IValidationRule CreateValidationRuleStringExactLength(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            return new ValidationRuleStringExactLengthDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }
        #endregion validation rule string exact length
        
        #region validation rule string mandatory
        
        public static IMementoOriginator CreateValidationRuleStringMandatoryOriginator(IMemento memento)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            // The stored TreatWhiteSpaceAsValidCharacters flag is the rule's only constructor
            // argument.
            return (new ValidationRuleStringMandatory((memento as ValidationRuleStringMandatoryDump).TreatWhiteSpaceAsValidCharacters));
        }

        public static IValidationRule CreateValidationRuleStringMandatory(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            return new ValidationRuleStringMandatoryDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }
        #endregion validation rule string mandatory
        
        #region validation rule string max length
        
        public static IMementoOriginator CreateValidationRuleStringMaxLengthOriginator(IMemento memento)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            ValidationRuleStringMaxLengthDump validationRuleStringMaxLengthDump =
                (memento as ValidationRuleStringMaxLengthDump);

            // MaximumLength and TrimWhiteSpace are the only stored settings carried into the new
            // rule.
            return (new ValidationRuleStringMaxLength(validationRuleStringMaxLengthDump.MaximumLength,
                                                      validationRuleStringMaxLengthDump.TrimWhiteSpace));
        }

        public static IValidationRule CreateValidationRuleStringMaxLength(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            return new ValidationRuleStringMaxLengthDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }
        #endregion validation rule string max length
        
        #region validation rule string no special characters
        
        public static IMementoOriginator CreateValidationRuleStringNoSpecialCharactersOriginator(IMemento memento)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            ValidationRuleStringNoSpecialCharactersDump validationRuleStringNoSpecialCharactersDump =
                (memento as ValidationRuleStringNoSpecialCharactersDump);

            // All three stored settings, the allowed characters, the whitespace flag and the trim
            // flag, go into the constructor in that order; AllowedChars is passed as stored,
            // without conversion.
            return (new ValidationRuleStringNoSpecialCharacters(validationRuleStringNoSpecialCharactersDump.AllowedChars,
                                                                validationRuleStringNoSpecialCharactersDump.TreatWhiteSpaceAsSpecialCharacter,
                                                                validationRuleStringNoSpecialCharactersDump.TrimWhiteSpace));
        }

        public static IValidationRule CreateValidationRuleStringNoSpecialCharacters(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            return new ValidationRuleStringNoSpecialCharactersDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }
        #endregion validation rule string no special characters
        
        #region validation rule type
        
        public static IMementoOriginator CreateValidationRuleTypeOriginator(IMemento memento)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            return (new ValidationRuleType((memento as ValidationRuleTypeDump).ValueType));
        }

        public static IValidationRule CreateValidationRuleType(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            return new ValidationRuleTypeDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }
        #endregion validation rule type

        #region validation rule value range

        public static IMementoOriginator CreateValidationRuleValueRangeOriginator(IMemento memento)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            // The dump's meta information records its closed memento type, for example
            // ValidationRuleValueRangeDump<int>.
            IMementoMetaInformation metaInformation = memento.MetaInformation;
            IValidationRuleValueRange valueRangeMemento = memento as IValidationRuleValueRange;

            // The generic arguments are read from that memento type; for
            // ValidationRuleValueRangeDump<int> this gives [int], which then closes
            // ValidationRuleValueRange<> as ValidationRuleValueRange<int>.
            Type[] genericArguments = GARDETOR.Global.Core.Reflection.ReflectionManager.GetGenericArguments(metaInformation.Memento);

            // CreateGenericObject receives AllowNull, MinValue and MaxValue as constructor
            // arguments, read through the IValidationRuleValueRange interface so no generic type
            // is needed at compile time. The result must be an IMementoOriginator, since
            // SetMemento is called on it next.
            IMementoOriginator resultingValidationRuleValueRange = GARDETOR.Global.Core.Reflection.ReflectionManager.CreateGenericObject(typeof(ValidationRuleValueRange<>),
                                                                                                         genericArguments, valueRangeMemento.AllowNull, valueRangeMemento.MinValue, valueRangeMemento.MaxValue) as IMementoOriginator;

            // The constructor only gets the bounds and the null flag; SetMemento is then applied
            // with the same memento so the rest of its stored state is restored onto the new rule
            // as well.
            resultingValidationRuleValueRange.SetMemento(memento);
            return resultingValidationRuleValueRange;
        }

        public static IValidationRule CreateValidationRuleValueRange(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            // Unlike the other memento factories, this one first looks up the meta information for
            // the property set representation, because the dump class to build is generic and only
            // its recorded memento type gives the type argument.
            IMementoMetaInformation metaInformation = args.MetaInformationLookUpTable[args.PropertySetRepresentation];

            Type[] genericArguments = GARDETOR.Global.Core.Reflection.ReflectionManager.GetGenericArguments(metaInformation.Memento);

            // The dump is built by reflection with the same two constructor arguments the
            // non-generic dumps receive directly.
            object memento =  GARDETOR.Global.Core.Reflection.ReflectionManager.CreateGenericObject(metaInformation.Memento,
                                                                    genericArguments, args.PropertySetRepresentation, args.MetaInformationLookUpTable);
            return (memento as IValidationRule);
        }
        #endregion validation rule value range
        
        #region validation rule value list

        public static IMementoOriginator CreateValidationRuleValueListOriginator(IMemento memento)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            ValidationRuleValueListDump validationRuleValueListToConvert =
                (memento as ValidationRuleValueListDump);

            // ValidValues are run through ConvertToOriginator so any stored mementos among them
            // become live objects before the list rule is built; the as IEnumerable cast gives
            // null if the converted result is not enumerable.
            return (new ValidationRuleValueList(GARDETOR.Global.Core.Memento.MementoManager.ConvertToOriginator(validationRuleValueListToConvert.ValidValues) as IEnumerable));
        }

        public static IValidationRule CreateValidationRuleValueList(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            return new ValidationRuleValueListDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }
        #endregion validation rule value list

        #region validation rule value combination

        public static IMementoOriginator CreateValidationRuleValueCombinationOriginator(IMemento memento)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            ValidationRuleValueCombinationDump validationRuleValueCombinationDump =
                (memento as ValidationRuleValueCombinationDump);

            // Built like the value list rule, from converted ValidValues, plus the stored
            // Separator and CheckOrder settings.
            return (new ValidationRuleValueCombination(GARDETOR.Global.Core.Memento.MementoManager.ConvertToOriginator(validationRuleValueCombinationDump.ValidValues) as IEnumerable, validationRuleValueCombinationDump.Separator, validationRuleValueCombinationDump.CheckOrder));
        }

        public static IValidationRule CreateValidationRuleValueCombination(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            return new ValidationRuleValueCombinationDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }
        #endregion validation rule value combination

        #endregion methods
        
        /// <summary>
        /// Read once, when the class's static fields are initialized; assigning a different
        /// Global.Core.AuthorizationManagerDefault afterwards does not change the manager every
        /// factory here checks.
        /// </summary>
        private static Licensing.IAuthorizationManager
            _authorizationManager = GARDETOR.Global.Core.AuthorizationManagerDefault;
    }
}

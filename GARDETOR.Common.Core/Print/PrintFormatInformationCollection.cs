/*
 * Lazily creates and caches one IPrintFormatInformation per kind of value, reading
 * Global.Core.CultureGUI at the first read of each property. A setter replaces the cached entry,
 * and setting null makes the next read build the default again. Every default shows NaN as "-" and
 * the infinities as "+Infinity" and "-Infinity". AreaSquareMeter and LengthMeter default to the
 * same object as Float2DecimalPlaces rather than a copy of their own.
 */
namespace GARDETOR.Common.Core.Print {
	internal class PrintFormatInformationCollection : IPrintFormatInformationCollection {
		private IPrintFormatInformation _areaSquareMeter;
		private IPrintFormatInformation _general;
		private IPrintFormatInformation _integer;
		private IPrintFormatInformation _float1DecimalPlace;
		private IPrintFormatInformation _float2DecimalPlaces;
		private IPrintFormatInformation _coordinateMeter;
		private IPrintFormatInformation _coordinateDegree;
		private IPrintFormatInformation _lengthMeter;

		public IPrintFormatInformation AreaSquareMeter {
			get {
				// Takes the object from Float2DecimalPlaces, creating that one if needed; once
				// cached here, a later replacement of Float2DecimalPlaces no longer reaches this
				// property.
				if (_areaSquareMeter == null) {
					_areaSquareMeter = Float2DecimalPlaces;
				}
				return _areaSquareMeter;
			}
			set { _areaSquareMeter = value; }
		}
		public IPrintFormatInformation General {
			get {
				if (_general == null) {
					// General uses 4 decimals, shows "-" for both NaN and null, and uses the
					// Yes/No representation.
					_general = new PrintFormatInformation(Global.Core.CultureGUI, 4, false, "+Infinity", "-Infinity", "-", "-", null, DateTimeRepresentation.DateTimeGeneralLongTime, BoolRepresentation.YesNo);
				}
				return _general;
			}
			set { _general = value; }
		}
		public IPrintFormatInformation Integer {
			get {
				if (_integer == null) {
					// No decimal places and the only default with the group separator on; the
					// six-argument constructor adds "" for null values and the TrueFalse
					// representation for booleans.
					_integer = new PrintFormatInformation(Global.Core.CultureGUI, 0, true, "+Infinity", "-Infinity", "-");
				}
				return _integer;
			}
			set { _integer = value; }
		}
		public IPrintFormatInformation Float1DecimalPlace {
			get {
				if (_float1DecimalPlace == null) {
					// One decimal place without group separator; null and boolean representations
					// as for Integer.
					_float1DecimalPlace = new PrintFormatInformation(Global.Core.CultureGUI, 1, false, "+Infinity", "-Infinity", "-");
				}
				return _float1DecimalPlace;
			}
			set { _float1DecimalPlace = value; }
		}
		public IPrintFormatInformation Float2DecimalPlaces {
			get {
				if (_float2DecimalPlaces == null) {
					_float2DecimalPlaces = new PrintFormatInformation(Global.Core.CultureGUI, 2, false, "+Infinity", "-Infinity", "-");
				}
				return _float2DecimalPlaces;
			}
			set { _float2DecimalPlaces = value; }
		}
		public IPrintFormatInformation CoordinateMeter {
			get {
				if (_coordinateMeter == null) {
					// Four decimals like General, but with the six-argument constructor's "" for
					// null values and TrueFalse for booleans.
					_coordinateMeter = new PrintFormatInformation(Global.Core.CultureGUI, 4, false, "+Infinity", "-Infinity", "-");
				}
				return _coordinateMeter;
			}
			set { _coordinateMeter = value; }
		}
		public IPrintFormatInformation CoordinateDegree {
			get {
				if (_coordinateDegree == null) {
					// Eight decimal places, the most of any default here.
					_coordinateDegree = new PrintFormatInformation(Global.Core.CultureGUI, 8, false, "+Infinity", "-Infinity", "-");
				}
				return _coordinateDegree;
			}
			set { _coordinateDegree = value; }
		}
		public IPrintFormatInformation LengthMeter {
			get {
				if (_lengthMeter == null) {
					// Shares Float2DecimalPlaces exactly as AreaSquareMeter does, so both may be
					// the same object.
					_lengthMeter = Float2DecimalPlaces;
				}
				return _lengthMeter;
			}
			set { _lengthMeter = value; }
		}
	}
}

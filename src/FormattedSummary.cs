using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

public class FormattedSummary<T> : FrequencyTracker<T>
{
	string _format;
	/// <summary>
	/// Parameterless constructor
	/// </summary>
	public FormattedSummary() {
		// Format holds the format string used by FormatKey. It is chosen once from T here, and any
		// other type gets "", which makes FormatKey fall back to the base.
		if (typeof(T) == typeof(DateTime))
			Format = ResourceStrings.GetString(33082);
		else if (typeof(T) == typeof(DateTimeOffset))
			Format = ResourceStrings.GetString(33118);
		else if (typeof(T) == typeof(TimeSpan))
			Format = ResourceStrings.GetString(33137);
		else
			Format = "";
	}

	/// <summary>
	/// Get a summary of the collection's statistics as a dictionary.
	/// </summary>
	public override Dictionary<string, object> ToMap() {
		return new Dictionary<string, object>()
    {
        { ResourceStrings.GetString(33134), Total },
        { ResourceStrings.GetString(33172), ValueCount },
        { ResourceStrings.GetString(33159), NullCount },
        { ResourceStrings.GetString(33162), DistinctCount + Math.Sign(NullCount) },
        { ResourceStrings.GetString(33213), FormatKey(Maximum) },
        { ResourceStrings.GetString(33209), FormatKey(Minimum) }
    };
    }

    /// <summary>
    /// Appends further details to the base description.
    /// </summary>
    public override string Describe() {
        return string.Concat(base.Describe(), DescribeDetails());
    }

    /// <summary>
    /// Defines a formatting string to use when serializing
    /// items of this type into a string.
    /// </summary>
    public string Format {
		get {
			return _format;
		}
		private set {
			_format = value;
		}
	}

	/// <summary>
	/// Helper method to convert a value into a string. If we can't convert
	/// simply call the base to make one up. If a custom format exists this
	/// will be used.
	/// </summary>
	public override string FormatKey(T value) {
		// To-String
		if ((Format != "") && value is IFormattable && !(value is TimeSpan)) {
			// IFormattable values other than TimeSpan are written with the Format string under the
			// invariant culture, so the text does not change with the machine's culture settings.
			return (value as IFormattable).ToString(Format, CultureInfo.InvariantCulture);
		} else {
			return base.FormatKey(value);
		}
	}

}

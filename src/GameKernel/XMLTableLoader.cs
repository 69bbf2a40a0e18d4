/*
 * Builds objects from XML element attributes by reflection: every attribute whose name matches a
 * public instance field is parsed by TextConverter and stored in that field. Attributes with no
 * matching field are ignored, and empty values are skipped unless the field is a string.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace GameKernel
{
	/// <summary>
	/// Builds an object from an XML element: each attribute sets the public field of the same name.
	/// </summary>
	public static class XMLTableLoader
	{
		public static T ReadAttributeFromXmlNode<T>(XmlNode node) where T : new()
		{
			T result = new T();
			fill(result, node);
			return result;
		}

		public static object ReadAttributeFromXmlNode(Type type, XmlNode node)
		{
			// Passing true allows types whose parameterless constructor is non-public, which the
			// generic overload's new() constraint would reject.
			object result = Activator.CreateInstance(type, true);
			fill(result, node);
			return result;
		}

		private static void fill(object target, XmlNode node)
		{
			if (node.Attributes == null)
				return;
			Type type = target.GetType();
			foreach (XmlAttribute attribute in node.Attributes)
			{
				// The name match is case-sensitive, and only fields are set, never properties.
				FieldInfo field = type.GetField(attribute.Name, BindingFlags.Public | BindingFlags.Instance);
				if (field == null)
					continue;
				if (attribute.Value.Length == 0 && field.FieldType != typeof(string))
					continue;
				field.SetValue(target, TextConverter.Convert(attribute.Value, field.FieldType));
			}
		}
	}

	/// <summary>
	/// Converts table text to a field type.
	/// </summary>
	public static class TextConverter
	{
		public static object Convert(string text, Type type)
		{
			if (type == typeof(string))
				return text;
			text = text.Trim();
			// Only "1" or "true" in any case give true; "yes" or "0" give false rather than an
			// error.
			if (type == typeof(bool))
				return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
			if (type.IsEnum)
				return Enum.Parse(type, text, true);
			if (Nullable.GetUnderlyingType(type) != null)
				return Convert(text, Nullable.GetUnderlyingType(type));
			if (type == typeof(SecureInt))
				return (SecureInt)(int)Convert(text, typeof(int));
			if (type == typeof(SecureFloat))
				return (SecureFloat)(float)Convert(text, typeof(float));
			if (type == typeof(SecureLong))
				return (SecureLong)(long)Convert(text, typeof(long));
			return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
	}
}

using System.Reflection;
using System.Text.Json.Serialization.Metadata;
using Yosu.Enums;

namespace Yosu.Models;

/// <summary>
/// Marks a plain field (one with no generated property) whose value is stored with the settings.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class UnconfiguredStoredPropertyAttribute(SettingsUpdateType updateType = SettingsUpdateType.Immediate) : Attribute
{
    public SettingsUpdateType UpdateType { get; } = updateType;

    /// <summary>
    /// Contract modifier: adds each marked field of the type to its stored properties.
    /// </summary>
    public static void AddStoredFields(JsonTypeInfo typeInfo)
    {
        if (typeInfo.Kind != JsonTypeInfoKind.Object)
            return;

        var fields = typeInfo.Type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(field => field.IsDefined(typeof(UnconfiguredStoredPropertyAttribute)));
        foreach (var field in fields)
        {
            var property = typeInfo.CreateJsonPropertyInfo(field.FieldType, field.Name);
            property.Get = field.GetValue;
            property.Set = field.SetValue;
            typeInfo.Properties.Add(property);
        }
    }
}

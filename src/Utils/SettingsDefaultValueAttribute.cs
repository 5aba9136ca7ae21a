using System.Reflection;

namespace Yosu.Utils;

/// <summary>
/// The value a settings property of type T starts with. The value is taken as an object, since
/// an attribute's parameter can't be of a nullable type.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class SettingsDefaultValueAttribute<T>(object? value) : Attribute, ISettingsDefaultValue
{
    public T Value { get; } = (T)value!;

    object? ISettingsDefaultValue.Value => Value;
}

public interface ISettingsDefaultValue
{
    object? Value { get; }
}

public static class SettingsDefaultValueExtensions
{
    /// <summary>
    /// Sets every property that has a <see cref="SettingsDefaultValueAttribute{T}"/> to its default.
    /// </summary>
    public static void ApplySettingsDefaultValues(this object settings)
    {
        foreach (var property in settings.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
        {
            if (property.GetCustomAttributes().OfType<ISettingsDefaultValue>().FirstOrDefault() is { } defaultValue)
                property.SetValue(settings, defaultValue.Value);
        }
    }
}

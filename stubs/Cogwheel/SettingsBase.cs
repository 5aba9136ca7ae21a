// Stand-in for the Cogwheel library (settings kept in a JSON file), written from this app's calls:
// a settings object is constructed with its file path and serializer context, then loaded and saved;
// CanPersist false makes the next save write nothing.
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace Cogwheel;

public abstract class SettingsBase
{
    private readonly string _filePath;
    private readonly JsonSerializerContext _context;

    protected SettingsBase(string filePath, JsonSerializerContext context)
    {
        _filePath = filePath;
        _context = context;
    }

    /// <summary>
    /// False makes <see cref="Save"/> write nothing.
    /// </summary>
    [JsonIgnore]
    public bool CanPersist { get; protected set; } = true;

    private JsonTypeInfo TypeInfo => _context.Options.GetTypeInfo(GetType());

    private IEnumerable<JsonPropertyInfo> StoredProperties =>
        TypeInfo.Properties.Where(p => p.Get is not null && p.Set is not null);

    public virtual void Save()
    {
        if (!CanPersist)
            return;

        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_filePath))!);
        File.WriteAllText(_filePath, JsonSerializer.Serialize(this, TypeInfo));
    }

    /// <summary>
    /// Reads every stored value the file holds; values it lacks keep their current state.
    /// Returns false when there is no file to load.
    /// </summary>
    public virtual bool Load()
    {
        if (!File.Exists(_filePath))
            return false;

        using var document = JsonDocument.Parse(File.ReadAllText(_filePath));
        var comparison = _context.Options.PropertyNameCaseInsensitive
            ? StringComparison.OrdinalIgnoreCase
            : StringComparison.Ordinal;

        foreach (var element in document.RootElement.EnumerateObject())
        {
            var property = StoredProperties.FirstOrDefault(p => string.Equals(p.Name, element.Name, comparison));
            if (property is not null)
                property.Set!(this, element.Value.Deserialize(_context.Options.GetTypeInfo(property.PropertyType)));
        }

        // Reading the file is no change of the user's: the next save writes again.
        CanPersist = true;
        return true;
    }
}

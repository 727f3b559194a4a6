// Stand-in for Revit's API (Autodesk.Revit.DB.ExtensibleStorage): schemas and entities kept in memory.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class Schema
    {
        private static readonly Dictionary<Guid, Schema> schemas = new Dictionary<Guid, Schema>();
        internal readonly HashSet<string> Fields = new HashSet<string>();
        internal Schema(Guid guid, string name) { GUID = guid; SchemaName = name; }
        public Guid GUID { get; }
        public string SchemaName { get; }
        public static Schema Lookup(Guid guid) => schemas.TryGetValue(guid, out var s) ? s : null;
        internal static Schema Register(Schema schema) => schemas[schema.GUID] = schema;
    }

    public class FieldBuilder { }

    public class SchemaBuilder
    {
        private readonly Guid guid;
        private string name;
        private readonly List<string> fields = new List<string>();
        public SchemaBuilder(Guid guid) { this.guid = guid; }
        public SchemaBuilder SetSchemaName(string schemaName) { name = schemaName; return this; }
        public FieldBuilder AddSimpleField(string fieldName, Type fieldType) { fields.Add(fieldName); return new FieldBuilder(); }
        public Schema Finish()
        {
            if (Schema.Lookup(guid) != null) throw new InvalidOperationException("A schema with this Guid already exists.");
            var schema = new Schema(guid, name);
            schema.Fields.UnionWith(fields);
            return Schema.Register(schema);
        }
    }

    public class Entity
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Entity() { }
        public Entity(Schema schema) { Schema = schema; }
        public Schema Schema { get; }
        public bool IsValid() => Schema != null;
        public void Set<T>(string fieldName, T value)
        {
            if (!Schema.Fields.Contains(fieldName)) throw new ArgumentException("No field " + fieldName);
            values[fieldName] = value;
        }
        public T Get<T>(string fieldName) => values.TryGetValue(fieldName, out var v) ? (T)v : default(T);
    }
}

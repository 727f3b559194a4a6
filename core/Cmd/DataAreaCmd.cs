/*
 * Stores the project's DataArea as XML in one string field of an extensible storage entity on
 * Project Information, and holds the document queries that the area tools share. GetDataArea reads
 * and deserializes the XML, while SetDataArea serializes and writes it, creating the schema on
 * first save. CreateAreaPlan uses both to record each new plan's Id. Callers that edit DataArea
 * therefore read, change and write the whole object.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Zenvavan.Operation;
using Zenvavan.Service;
using Zenvavan.TalvaVel.Tools.Model;

namespace Zenvavan.TalvaVel.Tools.Cmd
{
    /// <summary>Reads the project's DataArea; a new one (type None) when nothing is stored.</summary>
    public class GetDataArea : IOperation<DataArea>
    {
        internal const string Field = "Data";
        /// <summary>
        /// One serializer is kept for the type and shared by the reader and the writer.
        /// </summary>
        internal static readonly XmlSerializer Serializer = new XmlSerializer(typeof(DataArea));
        private readonly Document doc;
        private readonly Guid guid;

        public GetDataArea(Document doc) : this(doc, DataArea.Guid) { }

        public GetDataArea(Document doc, Guid guid)
        {
            this.doc = doc;
            this.guid = guid;
        }

        public DataArea Execute()
        {
            var schema = Schema.Lookup(guid);
            var entity = schema == null ? null : doc.ProjectInformation.GetEntity(schema);
            // No schema, no entity on Project Information, or an invalid entity all count as
            // nothing stored.
            var xml = entity != null && entity.IsValid() ? entity.Get<string>(Field) : null;
            // A missing or empty string gives a fresh DataArea rather than null.
            if (string.IsNullOrEmpty(xml))
                return new DataArea();
            using (var reader = new StringReader(xml))
                return (DataArea)Serializer.Deserialize(reader);
        }
    }

    /// <summary>Writes the project's DataArea.</summary>
    public class SetDataArea : ICommand
    {
        private readonly Document doc;
        private readonly DataArea data;

        public SetDataArea(Document doc, DataArea data)
        {
            this.doc = doc;
            this.data = data;
        }

        public void Execute()
        {
            var schema = Schema.Lookup(DataArea.Guid);
            // The schema is built only when Lookup finds none. It gets one string field, under the
            // same name that GetDataArea reads.
            if (schema == null)
            {
                var builder = new SchemaBuilder(DataArea.Guid).SetSchemaName("DataArea");
                builder.AddSimpleField(GetDataArea.Field, typeof(string));
                schema = builder.Finish();
            }
            var xml = new StringWriter();
            GetDataArea.Serializer.Serialize(xml, data);
            var entity = new Entity(schema);
            entity.Set(GetDataArea.Field, xml.ToString());
            // Only the SetEntity call runs in the transaction; the schema and the XML are prepared
            // before it.
            Utility.Transact(doc, "Save area data", () => doc.ProjectInformation.SetEntity(entity));
        }
    }

    /// <summary>All area plans of the document (non-template plans with an area scheme).</summary>
    public class GetAreaPlans : IOperation<System.Collections.Generic.IEnumerable<ViewPlan>>
    {
        private readonly Document doc;

        public GetAreaPlans(Document doc)
        {
            this.doc = doc;
        }

        public System.Collections.Generic.IEnumerable<ViewPlan> Execute()
            => new FilteredElementCollector(doc).OfClass(typeof(ViewPlan)).Cast<ViewPlan>()
                .Where(v => !v.IsTemplate && v.AreaScheme != null).ToList();
    }

    /// <summary>
    /// Creates an area plan for a level in an area scheme, names it, and lists it in
    /// DataArea.UserAreaIds.
    /// </summary>
    public class CreateAreaPlan : IOperation<ViewPlan>
    {
        private readonly Document doc;
        private readonly ElementId schemeId;
        private readonly ElementId levelId;
        private readonly string name;

        public CreateAreaPlan(Document doc, ElementId schemeId, ElementId levelId, string name)
        {
            this.doc = doc;
            this.schemeId = schemeId;
            this.levelId = levelId;
            this.name = name;
        }

        public ViewPlan Execute()
        {
            ViewPlan plan = null;
            Utility.Transact(doc, "Create area plan", () =>
            {
                plan = ViewPlan.CreateAreaPlan(doc, schemeId, levelId);
                // A null or empty name keeps the name that Revit gives the new plan.
                if (!string.IsNullOrEmpty(name))
                    plan.Name = name;
                // The new Id is added to the stored list in the same transaction call that creates
                // the plan.
                new Operator().RunOperation(new GetDataArea(doc), out DataArea data);
                data.UserAreaIds.Add(plan.Id.IntegerValue);
                new SetDataArea(doc, data).Execute();
            });
            return plan;
        }
    }
}

/*
 * Edits the project information's parameters and the project type stored in DataArea. Initialize
 * reads both. SaveValues, inside Save's transaction, writes the parameters and then stores the
 * type.
 */
using System;
using Zenvavan.Operation;
using Zenvavan.TalvaVel.Tools.Cmd;
using Zenvavan.TalvaVel.Tools.Model;
using Zenvavan.TalvaVel.Tools.Model.Parameter;
using static Zenvavan.CachedDocs;

namespace Zenvavan.TalvaVel.Tools.Setting.ViewModel
{
    /// <summary>Project settings: the project information's parameters and the project type.</summary>
    public class Vm_projectParameters : Vm_parameters
    {
        private ProjectType projectType;

        /// <summary>
        /// The choices leave out the НетПроекта alias, which has the same value as None.
        /// </summary>
        public Array ProjectTypes { get; } = new[] { ProjectType.None, ProjectType.Israel, ProjectType.Russia, ProjectType.TelAviv };

        public ProjectType ProjectType
        {
            get => projectType;
            set => Set(ref projectType, value);
        }

        public override void Initialize(Documents docs)
        {
            Docs = docs;
            new Operator().RunOperation(new GetDataArea(docs.Doc), out DataArea data);
            ProjectType = data.ProjectType;
            Load(ListOfParameters.Get.Project, new[] { docs.Doc.ProjectInformation });
        }

        protected override void SaveValues()
        {
            Write(new[] { Docs.Doc.ProjectInformation });
            // DataArea is read again here instead of reusing the copy from Initialize, so only
            // ProjectType changes and the other stored fields keep their current values.
            new Operator().RunOperation(new GetDataArea(Docs.Doc), out DataArea data);
            data.ProjectType = ProjectType;
            new SetDataArea(Docs.Doc, data).Execute();
        }
    }
}

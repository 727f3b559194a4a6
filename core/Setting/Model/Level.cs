using Autodesk.Revit.DB;
using GalaSoft.MvvmLight;

namespace Zenvavan.TalvaVel.Tools.Setting.Model
{
    /// <summary>A level and the name of its area plan in the view's scheme (empty: none).</summary>
    public class Level : ObservableObject
    {
        private string nameAreaPlan;

        public Level(Autodesk.Revit.DB.Level level, ViewPlan plan)
        {
            LevelId = level.Id;
            NameLevel = level.Name;
            Plan = plan;
            nameAreaPlan = plan?.Name ?? string.Empty;
        }

        public ElementId LevelId { get; }
        public string NameLevel { get; }
        public ViewPlan Plan { get; }

        public string NameAreaPlan
        {
            get => nameAreaPlan;
            set => Set(ref nameAreaPlan, value);
        }
    }
}

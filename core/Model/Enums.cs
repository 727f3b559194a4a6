/*
 * Holds enums and one id shared across the add-in: the project types, the message tokens that
 * choose a window or mark which request a message answers, and the dockable pane's id.
 */
using System;
using Autodesk.Revit.UI;

namespace Zenvavan.TalvaVel.Tools.Model
{
    /// <summary>
    /// НетПроекта is an alias with None's value, so the two compare equal.
    /// </summary>
    public enum ProjectType { None, НетПроекта = None, Israel, Russia, TelAviv }

    /// <summary>Message tokens: which window to open, or which request a message answers.</summary>
    public enum WindowType
    {
        SettingProject, SettingView, SettingArea, ShowBuildingProperty, GroupProperty, AddView, AddViewAnother,
        AddViewScheme, AddSheet, AddExistSheet, AddSchedule, RenameView, Export, License, AboutDosw,
        ImportViewAdd, RenameLevel, StringString
    }

    public enum UpdateType { UpdateLightSchemeName }

    public static class DockableId
    {
        public static readonly DockablePaneId PaneId = new DockablePaneId(new Guid("6F7C4D2A-93B1-4E58-A0D2-5B3C1E9F8A71"));
    }
}

/*
 * One shared instance, Get, holds each shared parameter of the add-in as a Parameter with a fixed
 * Guid, name, type and required flag. It also exposes named groups of these parameters for the
 * settings windows and the export. Each group property builds a new array on every read but reuses
 * the same Parameter objects, so a Value set on one object is seen through every group that
 * contains it.
 */
using System;
using System.Collections.Generic;
using P = Zenvavan.TalvaVel.Tools.Model.Parameter.Parameter;

namespace Zenvavan.TalvaVel.Tools.Model.Parameter
{
    /// <summary>The shared parameters of the add-in, and the lists each settings window edits.</summary>
    public class ListOfParameters
    {
        /// <summary>
        /// Created once when the type is first used. The settings windows shown copy these objects
        /// through Parameter.Read before editing, and the export only calls ReadFrom on them.
        /// </summary>
        public static ListOfParameters Get { get; } = new ListOfParameters();

        /// <summary>
        /// ReadFrom and WriteTo look the parameter up on an element by this Guid, so a changed Guid
        /// no longer finds values already stored under the old one.
        /// </summary>
        public P CacheNameFloor { get; } = new P(new Guid("3D1B5A90-2C47-4E8B-9F16-0A7E2B4C6D81"), "Floor name", ParameterType.Text, true);
        public P CacheAltitude0Level { get; } = new P(new Guid("8E2C6F14-5B3A-4D97-A1E0-7C4B9D2F3A62"), "Absolute height of level 0", ParameterType.Length, true);
        public P DateStart { get; } = new P(new Guid("A4F0C3B2-1E6D-4B85-9C27-3D8E5F1A0B93"), "Start date", ParameterType.Text, false);
        public P DateEnd { get; } = new P(new Guid("5C9E1D7A-8B2F-4063-B4A1-6E0D3C7B2F54"), "End date", ParameterType.Text, false);
        public P Scale { get; } = new P(new Guid("F2A7B6C1-3D40-4E9F-8A5B-1C6D0E9F4B25"), "Scale", ParameterType.Integer, false);
        public P OldFloorElevation { get; } = new P(new Guid("1B8D4E3F-6A2C-4F70-95E1-D3A6C0B8E716"), "Old floor elevation", ParameterType.Text, false);
        public P IdNumber { get; } = new P(new Guid("C6E3A0F9-4D1B-4A28-B7C5-8F2E9D1A3C07"), "Area ID", ParameterType.Integer, true);
        public P ProjectName { get; } = new P(new Guid("7A5F2B8E-0C93-4D16-A8E4-2B9C6F3D1E58"), "Project name", ParameterType.Text, true);
        public P CategoryCode { get; } = new P(new Guid("E9B1C5D3-7F2A-4068-9D3E-4A0B8C6F2E19"), "Category code", ParameterType.Text, false);
        public P BuildingNumber { get; } = new P(new Guid("2F6A9C4B-D85E-4B13-A0F7-9E3C1D5B8A20"), "Building number", ParameterType.Integer, true);
        public P FloorsAbove { get; } = new P(new Guid("9D4B7E1C-2A6F-4C35-8B09-5F1E3A7C4D6B"), "Floors above ground", ParameterType.Integer, false);
        public P PlotNumber { get; } = new P(new Guid("4C0E8A6D-B3F1-4972-A5D8-0E7B2C9F1A3D"), "Plot number", ParameterType.Text, true);
        public P BuildingHeight { get; } = new P(new Guid("B5D2F9A7-6E4C-4B81-9A36-C8F0E1D4B7A2"), "Building height", ParameterType.Length, false);

        public IEnumerable<P> Project => new[] { ProjectName, DateStart, DateEnd, Scale };
        public IEnumerable<P> View => new[] { CacheNameFloor, CacheAltitude0Level };
        /// <summary>
        /// CacheNameFloor is also in View, so the same Guid is read from areas here and from area
        /// plans there. The export writes these four parameters in this order for each area.
        /// </summary>
        public IEnumerable<P> Area => new[] { IdNumber, OldFloorElevation, CategoryCode, CacheNameFloor };
        public IEnumerable<P> BuildingNational => new[] { BuildingNumber, FloorsAbove };
        public IEnumerable<P> BuildingTelAviv => new[] { BuildingNumber, PlotNumber, BuildingHeight };
    }
}

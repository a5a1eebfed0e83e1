/*
 * Exercises LibControls' map, chooser, colour, inspector, tab and grid controls by building each
 * control inside a using block and driving it through public members. Where the behaviour hangs on
 * a private field or handler, the test reaches it by reflection on the member's name. A rename in
 * the control's class therefore breaks the test only at run time. The map tests share CreateMap,
 * and other tests share singletons such as DefaultPropagationObjectsManager.Instance.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using LibControls;
using LibControls.ColorSelector;
using LibControls.DocumentView;
using LibControls.Editors;
using LibControls.Grids;
using LibControls.Helpers;
using LibControls.Maps;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Helpers;
using LibCore.Interfaces;
using LibPointCollections.CoordinateSystems;
using LibPropagation;
using LibRadioControls.Editors;
using Xunit;

namespace SolraLia.Tests
{
    // LibControls: the 2D map's lat/lon <-> pixel transform, pan and zoom; the object chooser.
    public class ControlsTests
    {
        /// <summary>
        /// The fixed 400 x 300 size gives a coordinate system of that many points, so the centre
        /// pixel is near (200, 150) and a quarter-view pan is 100 by 75 pixels.
        /// </summary>
        private static MapControl2D CreateMap()
        {
            MapControl2D map = new MapControl2D();
            map.Size = new Size(400, 300);
            map.MapCenter = new LatLon(42.0, -72.0);
            return map;
        }

        /// <summary>
        /// Checks that the point counts follow the control size and that GetIndex and GetCoordinate
        /// undo each other to within one step.
        /// </summary>
        [Fact]
        public void LatLonPointMapsToAPixelAndBack()
        {
            using (MapControl2D map = CreateMap())
            {
                LatLonCoordinateSystem cs = map.CoordinateSystem;
                Assert.Equal(400, cs.NumXPoints);
                Assert.Equal(300, cs.NumYPoints);

                // The centre of the map lies in the middle of the control.
                Point center = cs.GetIndex(new LatLon(42.0, -72.0));
                // The ranges allow for rounding, since with an even width the centre can fall on
                // index 199 or 200.
                Assert.InRange(center.X, 198, 201);
                Assert.InRange(center.Y, 148, 151);

                // A point north-east of the centre lies right of and above it, and comes back
                // within one pixel's step.
                LatLon point = new LatLon(42.0 + 40 * cs.YStep, -72.0 + 60 * cs.XStep);
                Point pixel = cs.GetIndex(point);
                // The point is 60 steps east and 40 steps north. Pixel Y grows downward, so north
                // gives a positive center.Y - pixel.Y.
                Assert.InRange(pixel.X - center.X, 59, 61);
                Assert.InRange(center.Y - pixel.Y, 39, 41);
                // Pixel indices are whole numbers, so the coordinate read back can differ from the
                // original by up to one step on each axis.
                LatLon back = (LatLon)cs.GetCoordinate(pixel);
                Assert.True(Math.Abs(back.Lat - point.Lat) <= cs.YStep);
                Assert.True(Math.Abs(back.Lon - point.Lon) <= cs.XStep);

                // The map draws into an image of the control's size.
                using (Image image = map.GetCurrentMapImage())
                    Assert.Equal(new Size(400, 300), image.Size);
            }
        }

        /// <summary>
        /// Checks pan and zoom through the extent the coordinate system reports after each change.
        /// </summary>
        [Fact]
        public void PanAndZoomChangeTheShownExtent()
        {
            using (MapControl2D map = CreateMap())
            {
                LatLonBoundingBox before = map.CoordinateSystem.Extent;
                // The step is degrees per pixel, so the expected shifts are pixel counts times
                // this value.
                double step = map.CoordinateSystem.Step;

                // Pan right by a quarter of the view: same size, moved east by 100 pixels.
                map.ScrollMap(Keys.Right);
                // Keys.Right pans by a quarter of the 400-pixel width, which is 100 pixels, so
                // only Left moves.
                LatLonBoundingBox panned = map.CoordinateSystem.Extent;
                Assert.Equal(before.Width, panned.Width, 9);
                Assert.Equal(before.Left + 100 * step, panned.Left, 9);
                Assert.Equal(before.Top, panned.Top, 9);

                // The up arrow pans north by a quarter of the height.
                Assert.True(map.ReProcessDialogKey(Keys.Up));
                // ReProcessDialogKey returns true once the key is handled. A quarter of the
                // 300-pixel height is 75 pixels, and Top grows because latitude rises northward.
                Assert.Equal(panned.Top + 75 * step, map.CoordinateSystem.Extent.Top, 9);

                // One zoom level out doubles the step and the shown extent, around the same centre.
                LatLon center = map.MapCenter;
                // Level 9 is taken as one level coarser than the starting level; the doubled-step
                // check below fails if the start differs.
                map.SetZoomLevel(9);
                LatLonBoundingBox zoomedOut = map.CoordinateSystem.Extent;
                Assert.Equal(2 * step, map.CoordinateSystem.Step, 12);
                Assert.Equal(2 * before.Width, zoomedOut.Width, 9);
                Assert.Equal(center.Lat, zoomedOut.CenterLocation.Lat, 9);
                Assert.Equal(center.Lon, zoomedOut.CenterLocation.Lon, 9);

                // "+" zooms back in.
                Assert.True(map.ReProcessDialogKey(Keys.Add));
                // After one level back in, the width equals the width before the zoom out, with no
                // drift.
                Assert.Equal(before.Width, map.CoordinateSystem.Extent.Width, 9);
            }
        }

        /// <summary>
        /// Checks that a pick in the chooser's drop-down is written into the property that the
        /// editor was introduced through.
        /// </summary>
        [Fact]
        public void ChosenObjectReachesTheParentByName()
        {
            // The wizard's model page: the chooser edits the descriptor's propagation model.
            Band band = new Band(BandType.BAND_UHF);
            // The manager is a singleton, so this band setup stays in place for any later test.
            DefaultPropagationObjectsManager.Instance.Initialize(band);
            MacroPropagationStudy study = new MacroPropagationStudy(PropagationStudyTypeEnum.FieldStrength, "US", band);
            PropagationMatrixDescriptor descriptor = study.PropagationStudyDefaults.DefaultMatrixDescriptions.GetFirtsObject();
            using (PropagationPropertiesEditor editor = new PropagationPropertiesEditor())
            {
                // The editor is bound to the descriptor and the property name given as a string,
                // and the chooser's result is written back to that property.
                editor.IntroduceThroughParentObject(descriptor, "PropagationModelProperties");

                // As the drop-down does: the picked item's value becomes the edit value.
                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                // These fields are private to CategoryObjectEditorBase, so their names must match
                // that class exactly.
                RepositoryItemImageComboBox list = (RepositoryItemImageComboBox)typeof(CategoryObjectEditorBase).GetField("m_ObjectSelectorComboBox", flags).GetValue(editor);
                BarEditItem chooser = (BarEditItem)typeof(CategoryObjectEditorBase).GetField("m_ComboBoxEditItem", flags).GetValue(editor);
                // Single throws if the list has no item described "Chart Based" or more than one.
                ImageComboBoxItem chartBased = list.Items.Cast<ImageComboBoxItem>().Single(i => i.Description == "Chart Based");
                chooser.EditValue = chartBased.Value;

                Assert.Equal("Chart Based", ObjectHelper.GetObjectName(descriptor.PropagationModelProperties));
            }
        }

        /// <summary>
        /// Checks how the spin edits and the RGB text box feed SelectedColor.
        /// </summary>
        [Fact]
        public void ColorFollowsTheValueTypedIntoTheColorSelector()
        {
            using (ColorWheelSelectorPage page = new ColorWheelSelectorPage())
            {
                // Starting from white makes green and blue 255, so a change to red alone is
                // visible.
                page.SelectedColor = Color.White;
                SpinEdit red = (SpinEdit)typeof(ColorWheelSelectorPage).GetField("m_RedSpinEdit", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);

                // The red channel takes the new value at once, not the one it replaces.
                red.EditValue = 100m;
                // The red channel holds 100 while green and blue stay 255, so the handler used the
                // new value rather than the 255 it replaced.
                Assert.Equal(Color.FromArgb(100, 255, 255), page.SelectedColor);

                // A hex code typed into the RGB box is kept as typed until it is complete.
                TextEdit rgb = (TextEdit)typeof(ColorWheelSelectorPage).GetField("m_RGBTextEdit", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
                rgb.Text = "#FF80";
                // Four hex digits are incomplete, so the text stays as typed and the colour keeps
                // its last value.
                Assert.Equal("#FF80", rgb.Text);
                Assert.Equal(Color.FromArgb(100, 255, 255), page.SelectedColor);
                rgb.Text = "#FF8000";
                // In "#FF8000", FF, 80 and 00 give red 255, green 128 and blue 0.
                Assert.Equal(Color.FromArgb(255, 128, 0), page.SelectedColor);
            }
        }

        /// <summary>
        /// Round-trips the properties through BinaryFormatter, reading back with the same
        /// SerializationTypesBinder used when loading.
        /// </summary>
        [Fact]
        public void SavedDrawingPropertiesKeepTheirNameAndFont()
        {
            PolyLineDrawingProperties properties = new PolyLineDrawingProperties();
            properties.Name = "Contour";
            properties.Font = new Font(FontFamily.GenericSerif, 9f, FontStyle.Bold);

            // Written and read back as a contour list file is.
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, properties);
                stream.Position = 0;
                PolyLineDrawingProperties loaded = (PolyLineDrawingProperties)new BinaryFormatter { Binder = new SerializationTypesBinder() }.Deserialize(stream);
                Assert.Equal("Contour", loaded.Name);
                // Font.Equals compares the font's family, size and style, so a deserialized copy
                // can be equal without being the same object.
                Assert.Equal(properties.Font, loaded.Font);
            }
        }

        /// <summary>
        /// The test needs only an object implementing ICalculate; Calculate itself is never called
        /// here.
        /// </summary>
        private class CalculableObject : ICalculate
        {
            public LibCore.TaskItem Calculate() { return null; }
        }

        [Fact]
        public void InspectorShowsTheRunButtonForACalculableObject()
        {
            using (ObjectInspector inspector = new ObjectInspector())
            {
                inspector.ShowObjectInGenericInspector(new CalculableObject(), "Calculable", -1, Color.White, Color.White, null);

                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                // These fields belong to PropertyGridPlusControl but are read from the inspector,
                // so the inspector must derive from that class or GetValue throws.
                Bar toolbar = (Bar)typeof(PropertyGridPlusControl).GetField("m_PropertyGridToolBar", flags).GetValue(inspector);
                BarItem run = (BarItem)typeof(PropertyGridPlusControl).GetField("m_BarButton_Calculate", flags).GetValue(inspector);
                BarItemLink link = toolbar.ItemLinks.Cast<BarItemLink>().Single(l => l.Item == run);
                // The button must show both on its toolbar link and as an item; either one hidden
                // fails the test.
                Assert.True(link.Visible && run.Visibility == BarItemVisibility.Always);
            }
        }

        /// <summary>
        /// A UserControl with a public OnClosing that records the call, so the test can see whether
        /// the view closed that tab.
        /// </summary>
        private class StudyDocument : UserControl
        {
            public bool Closed;
            public void OnClosing() { Closed = true; }
        }

        [Fact]
        public void CloseOtherTabsClosesTheOtherStudiesAndKeepsTheWorkspace()
        {
            using (DocumentView view = new DocumentView())
            {
                StudyDocument first = new StudyDocument(), second = new StudyDocument();
                // Both tabs have the kind "Study"; the second one is created last and is the one
                // shown.
                view.CreateTabbedDocument(first, "First", "Study");
                view.CreateTabbedDocument(second, "Second", "Study");

                // As the tab menu's "Close Other Tabs" does, with the second study shown.
                typeof(DocumentView).GetMethod("OnCloseOtherTabs", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { null, EventArgs.Empty });

                // Index 1 rather than 0 for the kept study follows from the workspace tab sitting
                // at index 0.
                Assert.True(first.Closed);
                // The hidden workspace stays at index 0, so "Save All Tabs" still reaches the study.
                Assert.Same(second, view.GetTabbedDocumentControlAtIndex(1));
            }
        }

        /// <summary>
        /// Checks that a centred first refresh builds each visible column once.
        /// </summary>
        [Fact]
        public void CentredMatrixGridBuildsEachColumnOnce()
        {
            using (DynamicGrid grid = new DynamicGrid())
            {
                // A 400 x 226 grid area: 4 + 1 columns of 80 and 9 rows of 21.
                grid.Size = new Size(417, 243);
                // The caption callbacks just print the index.
                grid.GetColumnCaption += c => c.ToString();
                grid.GetRowCaption += r => r.ToString();
                // GoToCenter makes the refresh scroll to the middle of the data instead of its
                // start.
                grid.GoToCenter = true;
                // The first dimension, 50, is the column count, so column 49 is the last one in
                // the sum below.
                grid.DataSource = new float[50, 40];
                grid.DataAvailable = true;
                grid.Refresh();

                // Centred on column 49 / 2 - 4 / 2 = 22, each column shown once.
                GridView view = (GridView)typeof(DynamicGrid).GetField("m_GridView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid);
                // Each GridColumn's Tag holds its data column index. 49 / 2 is integer division,
                // giving 24, minus 2 is 22. The five distinct tags 22 to 26 show that no column
                // was added twice.
                Assert.Equal(new object[] { 22, 23, 24, 25, 26 }, view.Columns.Cast<GridColumn>().Select(c => c.Tag).ToArray());
            }
        }

        /// <summary>
        /// Checks that arrow keys pressed at the data's edges leave the scroll bars at their
        /// limits.
        /// </summary>
        [Fact]
        public void ArrowKeysAtTheMatrixEdgesLeaveTheGridThere()
        {
            // Unlike the centring test, the grid sits on a shown form before its key handler is
            // driven.
            using (Form host = new Form())
            using (DynamicGrid grid = new DynamicGrid())
            {
                grid.Size = new Size(417, 243);
                grid.GetColumnCaption += c => c.ToString();
                grid.GetRowCaption += r => r.ToString();
                // Every cell reads as 0, so the grid has data for each cell it shows.
                grid.GetData += (c, r) => 0f;
                grid.DataSource = new float[50, 40];
                grid.DataAvailable = true;
                host.Controls.Add(grid);
                host.Show();
                grid.Refresh();

                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                GridView view = (GridView)typeof(DynamicGrid).GetField("m_GridView", flags).GetValue(grid);
                ScrollBar vScroll = (ScrollBar)typeof(DynamicGrid).GetField("vScroll", flags).GetValue(grid);
                ScrollBar hScroll = (ScrollBar)typeof(DynamicGrid).GetField("hScroll", flags).GetValue(grid);
                // The private handler is invoked directly with a null sender, as the grid
                // control's key event would call it.
                MethodInfo key = typeof(DynamicGrid).GetMethod("dynamicGridControl_ProcessGridKey", flags);

                // Up on the first row and Left on the first column, at the start of the data.
                view.FocusedRowHandle = 0;
                view.FocusedColumn = view.Columns[0];
                key.Invoke(grid, new object[] { null, new KeyEventArgs(Keys.Up) });
                key.Invoke(grid, new object[] { null, new KeyEventArgs(Keys.Left) });
                // Zero on both bars means Up and Left did not scroll before the first row or
                // column.
                Assert.Equal(0, vScroll.Value);
                Assert.Equal(0, hScroll.Value);

                // Down on the last row and Right on the last column, at the end of the data.
                vScroll.Value = vScroll.Maximum;
                // Both bars start at Maximum so that Down and Right are pressed at the end of the
                // data.
                hScroll.Value = hScroll.Maximum;
                view.FocusedRowHandle = view.RowCount - 1;
                view.FocusedColumn = view.Columns[view.Columns.Count - 1];
                key.Invoke(grid, new object[] { null, new KeyEventArgs(Keys.Down) });
                key.Invoke(grid, new object[] { null, new KeyEventArgs(Keys.Right) });
                // Staying at Maximum shows the handler did not scroll past the end.
                Assert.Equal(vScroll.Maximum, vScroll.Value);
                Assert.Equal(hScroll.Maximum, hScroll.Value);
            }
        }

        /// <summary>
        /// Checks the row tree VerticalGridHelper builds for a collection with one entry.
        /// </summary>
        [Fact]
        public void IntroducedCollectionShowsEachEntryOnceUnderBothCategories()
        {
            Collection collection = new Collection();
            collection.SetObject("Height", 30.0, "Height");
            using (VGridControl grid = new VGridControl())
            {
                VerticalGridHelper.IntroduceCollection(collection, grid);

                // "Category" holds "Category2", which holds the entry's row.
                BaseRow category = Assert.Single(grid.Rows.Cast<BaseRow>());
                // Assert.Single fails if a category or the entry row was added more than once.
                BaseRow category2 = Assert.Single(category.ChildRows.Cast<BaseRow>());
                Assert.Equal("Height", Assert.Single(category2.ChildRows.Cast<BaseRow>()).Properties.Caption);
            }
        }
    }
}

// Stand-in for WeifenLuo.WinFormsUI.Docking.VS2015LightTheme (the DockPanelSuite.ThemeVS2015 package,
// which is not served). DockPanelSuite itself holds a complete internal default theme; this theme
// hands its skin, palette, services and every extender factory on to it. That default theme's pane
// captions and tab strips are zero pixels high, so the panes could not be told apart or switched:
// here a plain caption and a plain row of tabs (click a tab to show its pane) take their place. Its
// auto-hide strip draws nothing yet covers the whole dock panel under Mono, hiding the docked panes,
// so here it takes no room (auto-hidden panes are shown through the View menu).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class VS2015LightTheme : ThemeBase
    {
        public VS2015LightTheme()
        {
            Type type = typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme");
            ThemeBase inner = (ThemeBase)Activator.CreateInstance(type, true);
            Skin = inner.Skin;
            ColorPalette = inner.ColorPalette;
            ImageService = inner.ImageService;
            PaintingService = inner.PaintingService;
            ShowAutoHideContentOnHover = inner.ShowAutoHideContentOnHover;
            foreach (PropertyInfo p in typeof(DockPanelExtender).GetProperties())
            {
                if (p.CanWrite)
                    p.SetValue(Extender, p.GetValue(inner.Extender));
            }
            Extender.DockPaneCaptionFactory = new CaptionFactory();
            Extender.DockPaneStripFactory = new StripFactory();
            Extender.AutoHideStripFactory = new AutoHideStripFactory();
        }

        private class AutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new AutoHideStrip(panel); }
        }

        private class AutoHideStrip : AutoHideStripBase
        {
            public AutoHideStrip(DockPanel panel) : base(panel) { }

            protected override int MeasureHeight() { return 0; }

            /// <summary>
            /// Auto-hidden panes get no tab here, because bounds are empty and hit tests find
            /// nothing, whereas the VS2015 theme of DockPanelSuite draws a clickable tab for each
            /// one on its auto-hide strip.
            /// </summary>
            protected override Rectangle GetTabBounds(Tab tab) { return Rectangle.Empty; }

            protected override IDockContent HitTest(Point point) { return null; }

            protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
            {
                base.SetBoundsCore(0, 0, 0, 0, specified);
            }
        }

        private class CaptionFactory : DockPanelExtender.IDockPaneCaptionFactory
        {
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new Caption(pane); }
        }

        private class StripFactory : DockPanelExtender.IDockPaneStripFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new Strip(pane); }
        }

        private class Caption : DockPaneCaptionBase
        {
            public Caption(DockPane pane) : base(pane) { }

            /// <summary>
            /// This caption only draws text, without the close, auto-hide and options buttons of
            /// the VS2015 theme.
            /// </summary>
            protected override int MeasureHeight() { return Font.Height + 6; }

            protected override void OnRefreshChanges() { Invalidate(); }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.FillRectangle(DockPane.IsActivated ? SystemBrushes.ActiveCaption : SystemBrushes.Control, ClientRectangle);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, ClientRectangle,
                    DockPane.IsActivated ? SystemColors.ActiveCaptionText : SystemColors.ControlText, TextFormatFlags.VerticalCenter);
            }
        }

        private class Strip : DockPaneStripBase
        {
            public Strip(DockPane pane) : base(pane) { }

            protected override int MeasureHeight() { return Font.Height + 8; }

            protected override void OnRefreshChanges() { Invalidate(); }

            /// <summary>
            /// Tabs never scroll or overflow into a list here, unlike the VS2015 theme; tabs wider
            /// than the strip run past its edge.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content) { }

            protected override Rectangle GetTabBounds(Tab tab) { return TabBounds(Tabs.IndexOf(tab)); }

            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(TabBounds(index)));
                return path;
            }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                {
                    if (TabBounds(i).Contains(point))
                        return i;
                }
                return -1;
            }

            private Rectangle TabBounds(int index)
            {
                int x = 0;
                for (int i = 0; i < index; i++)
                    x += TabWidth(i);
                return new Rectangle(x, 0, TabWidth(index), Height);
            }

            private int TabWidth(int index)
            {
                return TextRenderer.MeasureText(Tabs[index].Content.DockHandler.TabText, Font).Width + 12;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
                for (int i = 0; i < Tabs.Count; i++)
                {
                    Rectangle r = TabBounds(i);
                    bool active = Tabs[i].Content == DockPane.ActiveContent;
                    e.Graphics.FillRectangle(active ? SystemBrushes.Window : SystemBrushes.Control, r);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    TextRenderer.DrawText(e.Graphics, Tabs[i].Content.DockHandler.TabText, Font, r, SystemColors.ControlText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
        }
    }
}

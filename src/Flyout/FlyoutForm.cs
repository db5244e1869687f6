using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Settings;
using Resources;

namespace App.Flyout
{
    // Fixed-width popup opened from the tray icon.
    internal sealed class FlyoutForm : Form
    {
        /// <summary>
        /// Read once per process from a marker file; changing the file has no effect until the app
        /// restarts. When true, losing focus never closes the popup.
        /// </summary>
        private static readonly bool keepOpenOnDeactivate = IsKeepOpenMarkerPresent();

        private readonly TrayApplicationContext app;
        private bool shownFromTray;
        /// <summary>
        /// Set while a context menu or the delete confirmation is open, so the focus loss they
        /// cause does not close the popup underneath them.
        /// </summary>
        private bool suppressAutoClose;

        private static Color SurfaceColor => ThemeManager.SurfaceColor;

        private static Color HoverColor => ThemeManager.HoverColor;

        private static Color BorderColor => ThemeManager.BorderColor;

        private static Color TextColor => ThemeManager.TextColor;

        private static Color MutedTextColor => ThemeManager.MutedTextColor;

        private static Color PrimaryColor => ThemeManager.PrimaryColor;

        private static Color PressedColor => ThemeManager.PressedColor;

        public FlyoutForm(TrayApplicationContext context)
        {
            app = context;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = SurfaceColor;
            Font = FontScaling.CreateTrackedFont(9f, FontStyle.Regular);
            RightToLeft = LocalizationHelper.IsRightToLeft() ? RightToLeft.Yes : RightToLeft.No;
            RightToLeftLayout = LocalizationHelper.IsRightToLeft();
            Padding = new Padding(LogicalToDeviceUnits(10));
            Width = LogicalToDeviceUnits(320);

            var layout = new TableLayoutPanel
            {
                Dock = DockStyle.Top,
                ColumnCount = 2,
                AutoSize = true,
                BackColor = SurfaceColor
            };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));

            var brandRow = new TableLayoutPanel
            {
                ColumnCount = 2,
                Dock = DockStyle.Top,
                AutoSize = true,
                Margin = new Padding(2, 0, 2, 6),
                BackColor = SurfaceColor
            };
            brandRow.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            brandRow.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            brandRow.Controls.Add(new Label { Text = LazyStringTable.GetString134(), Font = FontScaling.CreateTrackedFont(10.5f, FontStyle.Bold), ForeColor = TextColor, AutoSize = true, Margin = Padding.Empty }, 0, 0);
            brandRow.Controls.Add(new Label { Text = LazyStringTable.GetString348() + AppInfo.GetVersionText(), ForeColor = MutedTextColor, AutoSize = true, Margin = new Padding(0, 4, 0, 0) }, 1, 0);
            layout.Controls.Add(brandRow, 0, 0);
            layout.SetColumnSpan(brandRow, 2);

            bool actionsLocked = app.GetHotkeys().IsExternallyManaged();
            AddSectionHeader(layout, 1, LocalizationHelper.SelectByDirection(LazyStringTable.GetString349(), LazyStringTable.GetString350()));
            TableLayoutPanel tiles = CreateGrid(2);
            tiles.Controls.Add(CreateTile(LazyStringTable.GetString351(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString352(), LazyStringTable.GetString353()), app.GetShortcutText(LazyStringTable.GetString294()), TileColors.Tile1, () => app.CaptureFullScreen()));
            tiles.Controls.Add(CreateTile(LazyStringTable.GetString354(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString355(), LazyStringTable.GetString319()), app.GetShortcutText(LazyStringTable.GetString319()), TileColors.Tile2, () => app.CaptureArea()));
            tiles.Controls.Add(CreateTile(LazyStringTable.GetString356(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString357(), LazyStringTable.GetString320()), app.GetShortcutText(LazyStringTable.GetString320()), TileColors.Tile3, () => app.CaptureWindow()));
            var lockableTile = CreateTile(LazyStringTable.GetString358(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString359(), LazyStringTable.GetString296()), app.GetShortcutText(LazyStringTable.GetString296()), TileColors.Tile4, () => app.StartRegionCapture(false));
            // When hotkeys are managed externally, this tile and the settings links are disabled,
            // while the other three tiles stay usable.
            lockableTile.Enabled = !actionsLocked;
            tiles.Controls.Add(lockableTile);
            layout.Controls.Add(tiles, 0, 2);
            layout.SetColumnSpan(tiles, 2);
            var settingsRow = new FlowLayoutPanel { AutoSize = true, WrapContents = false, BackColor = SurfaceColor, Margin = new Padding(2, 2, 2, 0) };
            settingsRow.Controls.Add(CreateFooterButton(LazyStringTable.GetString360() + LocalizationHelper.SelectByDirection(LazyStringTable.GetString361(), LazyStringTable.GetString362()), () => RunDeferred(() => app.OpenPage(3))));
            settingsRow.Controls.Add(CreateFooterButton(LazyStringTable.GetString360() + LocalizationHelper.SelectByDirection(LazyStringTable.GetString363(), LazyStringTable.GetString364()), () => RunDeferred(() => app.OpenPage(5))));
            settingsRow.Enabled = !actionsLocked;
            layout.Controls.Add(settingsRow, 0, 3);
            layout.SetColumnSpan(settingsRow, 2);

            var recentHeaderRow = new TableLayoutPanel
            {
                ColumnCount = 2,
                Dock = DockStyle.Top,
                AutoSize = true,
                Margin = new Padding(2, 8, 2, 2),
                BackColor = SurfaceColor
            };
            recentHeaderRow.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            recentHeaderRow.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            recentHeaderRow.Controls.Add(new Label { Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString366(), LazyStringTable.GetString367()), ForeColor = MutedTextColor, AutoSize = true, Margin = Padding.Empty }, 0, 0);
            var clearRecentLink = new LinkLabel { Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString368(), LazyStringTable.GetString369()), AutoSize = true, LinkColor = MutedTextColor, ActiveLinkColor = PrimaryColor, LinkBehavior = LinkBehavior.HoverUnderline, Margin = Padding.Empty };
            clearRecentLink.LinkClicked += delegate
            {
                app.GetSettings().ResetSeen();
                CloseAndRefresh();
            };
            recentHeaderRow.Controls.Add(clearRecentLink, 1, 0);
            // Rows 4 and 5 are left empty; the credit row goes at 6 and recent files start at 7.
            layout.Controls.Add(recentHeaderRow, 0, 6);
            layout.SetColumnSpan(recentHeaderRow, 2);
            int row = 7;
            // At most four recent files are shown, newest first, over both scanned folders.
            foreach (FileInfo file in GetRecentFiles(app).Take(4))
            {
                layout.Controls.Add(CreateRecentFileRow(file), 0, row);
                // The span is set on the control read back from the cell just filled, which is the
                // row panel added above.
                layout.SetColumnSpan(layout.GetControlFromPosition(0, row), 2);
                row++;
            }
            // Row still at 7 means no file was added, so a placeholder takes the first recent-file
            // row and the footer moves down one.
            if (row == 7)
            {
                var emptyLabel = new Label { Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString370(), LazyStringTable.GetString371()), ForeColor = MutedTextColor, AutoSize = true, Margin = new Padding(2) };
                layout.Controls.Add(emptyLabel, 0, row);
                layout.SetColumnSpan(emptyLabel, 2);
                row++;
            }
            var footer = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Top, Margin = new Padding(0, 8, 0, 0), WrapContents = false };
            footer.Controls.Add(CreateFooterButton(LocalizationHelper.SelectByDirection(LazyStringTable.GetString372(), LazyStringTable.GetString373()), () => TrayApplicationContext.OpenFile(app.GetSettings().GetScreenshotFolder(), false)));
            footer.Controls.Add(CreateFooterButton(LocalizationHelper.SelectByDirection(LazyStringTable.GetString374(), LazyStringTable.GetString375()), () =>
            {
                Close();
                app.ShowSettings(null, null);
            }));
            layout.Controls.Add(footer, 0, row);
            layout.SetColumnSpan(footer, 2);
            Controls.Add(layout);
            // Height is computed once from the layout's preferred size at the content width (form
            // width minus padding), plus vertical padding, so the form fits all rows with no
            // scrolling.
            Height = layout.GetPreferredSize(new Size(Width - Padding.Horizontal, 0)).Height + Padding.Vertical;

            Load += delegate { FontScaling.ApplyScaling(this); };
            ThemeManager.BindFormSizing(this, layout);
            // Positioning is posted so it runs after the DPI change has rescaled the form;
            // failures are swallowed, as BeginInvoke can throw if the handle is already gone.
#if !MONO
            DpiChanged += delegate
            {
                try
                {
                    BeginInvoke(new Action(() =>
                    {
                        // Only re-anchor while the popup is still visible and was opened from the
                        // tray.
                        if (Visible && shownFromTray)
                        {
                            PositionNearTray();
                        }
                    }));
                }
                catch { }
            };
#endif
        }

        private Control CreateRecentFileRow(FileInfo file)
        {
            string path = file.FullName;
            var rowPanel = new TableLayoutPanel
            {
                ColumnCount = 4,
                Dock = DockStyle.Top,
                Height = LogicalToDeviceUnits(28),
                Margin = new Padding(0, 1, 0, 1),
                BackColor = SurfaceColor
            };
            rowPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // Three fixed square columns of 28 logical pixels for reveal, pin and more; the name
            // column takes the rest.
            for (int i = 0; i < 3; i++)
            {
                rowPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, LogicalToDeviceUnits(28)));
            }
            LinkLabel nameLink = new LinkLabel
            {
                Text = ((!IsNonImageFile(file)) ? LazyStringTable.GetString376() : LazyStringTable.GetString377()) + file.Name,
                AutoSize = false,
                Dock = DockStyle.Fill,
                LinkColor = TextColor,
                ActiveLinkColor = PrimaryColor,
                LinkBehavior = LinkBehavior.HoverUnderline,
                TextAlign = ((!LocalizationHelper.IsRightToLeft()) ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleRight),
                Margin = new Padding(2, 0, 2, 0),
                AutoEllipsis = true,
                // The file name is data, not UI text: keep it left-to-right.
                RightToLeft = RightToLeft.No
            };
            nameLink.LinkClicked += delegate
            {
                Close();
                TrayApplicationContext.OpenFile(path, false);
            };
            rowPanel.Controls.Add(nameLink, 0, 0);

            Button revealButton = CreateIconButton(LazyStringTable.GetString378(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString379(), LazyStringTable.GetString380()), Color.FromArgb(245, 158, 11), delegate
            {
                Close();
                TrayApplicationContext.OpenFile(path, true);
            });
            rowPanel.Controls.Add(revealButton, 1, 0);
            Button dismissButton = CreateIconButton(LazyStringTable.GetString381(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString382(), LazyStringTable.GetString383()), MutedTextColor, delegate
            {
                app.GetSettings().MarkSeen(path);
                CloseAndRefresh();
            });
            rowPanel.Controls.Add(dismissButton, 2, 0);
            // Declared before assignment so the click handler can pass this same button to
            // ShowFileMenu as the menu's anchor.
            Button moreButton = null;
            moreButton = CreateIconButton(LazyStringTable.GetString384(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString385(), LazyStringTable.GetString386()), MutedTextColor, delegate
            {
                ShowFileMenu(path, moreButton);
            });
            rowPanel.Controls.Add(moreButton, 3, 0);
            nameLink.MouseUp += delegate(object sender, MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Right)
                {
                    ShowFileMenu(path, nameLink);
                }
            };
            return rowPanel;
        }

        private Button CreateIconButton(string text, string accessibleName, Color color, Action action)
        {
            var button = new Button
            {
                Text = text,
                Font = FontScaling.CreateNamedFont(LazyStringTable.GetString387(), 9f, FontStyle.Regular),
                ForeColor = color,
                FlatStyle = FlatStyle.Flat,
                BackColor = SurfaceColor,
                Dock = DockStyle.Fill,
                Margin = new Padding(1),
                Cursor = Cursors.Hand,
                AccessibleName = accessibleName,
                UseMnemonic = false,
                FlatAppearance = { BorderSize = 0, MouseOverBackColor = PressedColor }
            };
            button.Click += delegate
            {
                action();
            };
            return button;
        }

        private void ShowFileMenu(string path, Control anchor)
        {
            var contextMenuStrip = new ContextMenuStrip { RightToLeft = RightToLeft };
            contextMenuStrip.Items.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString388(), LazyStringTable.GetString389()), null, delegate
            {
                Close();
                TrayApplicationContext.OpenFile(path, false);
            });
            contextMenuStrip.Items.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString379(), LazyStringTable.GetString380()), null, delegate
            {
                Close();
                TrayApplicationContext.OpenFile(path, true);
            });
            // Copying to the clipboard is offered only for image files, since the file is loaded
            // with Image.FromFile.
            if (!IsNonImageFile(new FileInfo(path)))
            {
                contextMenuStrip.Items.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString390(), LazyStringTable.GetString391()), null, delegate
                {
                    try
                    {
                        // The image is disposed once copied so the file is not kept locked.
                        using (Image image = Image.FromFile(path))
                        {
                            ScreenCapture.CopyToClipboard(image, false);
                        }
                    }
                    catch (Exception e)
                    {
                        TrayApplicationContext.ReportError(e);
                    }
                });
            }
            contextMenuStrip.Items.Add(new ToolStripSeparator());
            contextMenuStrip.Items.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString382(), LazyStringTable.GetString383()), null, delegate
            {
                app.GetSettings().MarkSeen(path);
                CloseAndRefresh();
            });
            contextMenuStrip.Items.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString392(), LazyStringTable.GetString393()), null, delegate
            {
                ConfirmAndDelete(path);
            }).ForeColor = Color.FromArgb(220, 38, 38);
            // Raised before Show so the deactivation caused by the menu taking focus is ignored;
            // the Closed handler lowers it again.
            suppressAutoClose = true;
            contextMenuStrip.Closed += delegate
            {
                suppressAutoClose = false;
                // Disposal is posted rather than done inline because Closed is raised from inside
                // the strip's own event handling, and the strip must outlive that call.
                contextMenuStrip.BeginInvoke(new Action(contextMenuStrip.Dispose));
            };
            // Opened just below the anchor control's bottom edge.
            contextMenuStrip.Show(anchor, new Point(0, anchor.Height));
        }

        private void ConfirmAndDelete(string path)
        {
            // MessageBox takes focus from the popup; without this flag OnDeactivate would close
            // the form while the dialog is still up. The flag is cleared before acting on the
            // answer.
            suppressAutoClose = true;
            DialogResult dialogResult = MessageBox.Show(this, LocalizationHelper.SelectByDirection(LazyStringTable.GetString394(), LazyStringTable.GetString395()) + Path.GetFileName(path), LazyStringTable.GetString134(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            suppressAutoClose = false;
            // Anything but Yes, including closing the dialog, leaves the file alone; the default
            // button is No.
            if (dialogResult != DialogResult.Yes)
            {
                return;
            }
            // A false return is reported but the popup still closes and the list is refreshed,
            // since the file may or may not be gone.
            if (!ShellFileDeleter.MoveFileToRecycleBin(path))
            {
                TrayApplicationContext.ReportError(new IOException(LocalizationHelper.SelectByDirection(LazyStringTable.GetString396(), LazyStringTable.GetString397())));
            }
            // Acting from the tray must not leave the popup floating over deleted files.
            CloseAndRefresh();
        }

        private void CloseAndRefresh()
        {
            Close();
            app.ShowFlyout();
        }

        private static bool IsNonImageFile(FileInfo file)
        {
            return file.Extension.Equals(LazyStringTable.GetString52(), StringComparison.OrdinalIgnoreCase) || file.Extension.Equals(LazyStringTable.GetString65(), StringComparison.OrdinalIgnoreCase) || file.Extension.Equals(LazyStringTable.GetString398(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Each folder contributes at most five newest matching files, then the combined list is
        /// sorted again by last write time. Folders that are empty, missing or fail to enumerate
        /// are skipped, and failures are logged.
        /// </summary>
        private static IEnumerable<FileInfo> GetRecentFiles(TrayApplicationContext context)
        {
            var results = new List<FileInfo>();

            bool ShouldInclude(FileInfo file)
            {
                // A file must be listed by the library for its exact path and write time; names
                // containing the excluded marker are left out.
                return !file.Name.Contains(LazyStringTable.GetString208(), StringComparison.OrdinalIgnoreCase) && context.GetSettings().IsUnseen(file.FullName, file.LastWriteTimeUtc);
            }

            void ScanFolder(string folder, string pattern)
            {
                try
                {
                    if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                    {
                        results.AddRange(new DirectoryInfo(folder).EnumerateFiles(pattern)
                            .Where(ShouldInclude)
                            .OrderByDescending(f => f.LastWriteTimeUtc)
                            .Take(5));
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(LazyStringTable.GetString2327() + ex.Message);
                }
            }

            ScanFolder(context.GetSettings().GetScreenshotFolder(), LazyStringTable.GetString399());
            ScanFolder(context.GetSettings().GetVideoFolder(), LazyStringTable.GetString400());
            return results.OrderByDescending(f => f.LastWriteTimeUtc);
        }

        private void AddSectionHeader(TableLayoutPanel panel, int row, string text)
        {
            var label = new Label
            {
                Text = text,
                ForeColor = MutedTextColor,
                AutoSize = true,
                Font = FontScaling.CreateTrackedFont(8.5f, FontStyle.Bold),
                Margin = new Padding(2, 4, 2, 1)
            };
            panel.Controls.Add(label, 0, row);
            panel.SetColumnSpan(label, 2);
        }

        private TableLayoutPanel CreateGrid(int columns)
        {
            var tableLayoutPanel = new TableLayoutPanel
            {
                ColumnCount = columns,
                Dock = DockStyle.Top,
                AutoSize = true,
                BackColor = SurfaceColor,
                Margin = Padding.Empty
            };
            for (int i = 0; i < columns; i++)
            {
                tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / columns));
            }
            return tableLayoutPanel;
        }

        private IconTileButton CreateTile(string title, string description, string shortcut, Color accent, Action action, bool highlighted = false)
        {
            IconTileButton tile = new IconTileButton();
            tile.GlyphText = title;
            tile.Title = description;
            // A null shortcut becomes an empty string before the replacements, so a tile without a
            // shortcut still renders.
            tile.Caption = ((shortcut ?? LazyStringTable.GetString0()).Replace(LazyStringTable.GetString401(), LazyStringTable.GetString402()).Replace(LazyStringTable.GetString316(), LazyStringTable.GetString307()));
            tile.AccentColor = accent;
            tile.IsFilled = highlighted;
            tile.Dock = DockStyle.Top;
            tile.Height = LogicalToDeviceUnits(72);
            tile.Margin = new Padding(3);
            tile.BackColor = SurfaceColor;
            tile.RightToLeft = RightToLeft;
            // The icon is chosen by comparing the title against known tile titles; any other title
            // gets no icon.
            tile.Icon = (title == LazyStringTable.GetString351() ? LazyStringTable.GetString405() : ((title == LazyStringTable.GetString354()) ? LazyStringTable.GetString277() : ((title == LazyStringTable.GetString356()) ? LazyStringTable.GetString303() : ((title == LazyStringTable.GetString358()) ? LazyStringTable.GetString406() : ((title == LazyStringTable.GetString403()) ? LazyStringTable.GetString248() : ((!(title == LazyStringTable.GetString404())) ? null : LazyStringTable.GetString263()))))));
            tile.Click += delegate
            {
                // The popup closes first and the action is deferred, so the action runs after the
                // flyout is gone.
                Close();
                RunDeferred(action);
            };
            return tile;
        }

        private Button CreateFooterButton(string text, Action action, Action<Button> customClick = null)
        {
            Button button = new Button
            {
                Text = text,
                AutoSize = true,
                FlatStyle = FlatStyle.Flat,
                BackColor = HoverColor,
                ForeColor = TextColor,
                Margin = new Padding(4, 0, 4, 0),
                Cursor = Cursors.Hand,
                Padding = new Padding(6, 2, 6, 2)
            };
            button.FlatAppearance.BorderColor = BorderColor;
            button.Click += delegate
            {
                // When customClick is given it takes over completely: the popup is not closed and
                // action is not called.
                if (customClick != null)
                {
                    customClick(button);
                }
                else
                {
                    Close();
                    action?.Invoke();
                }
            };
            return button;
        }

        private void RunDeferred(Action action)
        {
            // The action runs about 120 ms later on the UI thread, after the popup has closed, so
            // windows it opens are not fighting the closing flyout for focus. The timer disposes
            // itself on its first tick so it fires only once.
            var timer = new System.Windows.Forms.Timer { Interval = 120 };
            timer.Tick += delegate
            {
                timer.Stop();
                timer.Dispose();
                // Exceptions are reported rather than thrown, because nothing above a timer tick
                // could handle them.
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    TrayApplicationContext.ReportError(e);
                }
            };
            timer.Start();
        }

        public void ShowFlyout()
        {
            // A provisional location on the cursor's screen so the first layout happens there;
            // OnLoad then moves it to the tray corner once the final size is known.
            Location = Screen.FromPoint(Cursor.Position).WorkingArea.Location;
            shownFromTray = true;
            Show();
            Activate();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Only a tray-opened popup is repositioned; a form shown any other way keeps its
            // location.
            if (shownFromTray)
            {
                PositionNearTray();
            }
        }

        private void PositionNearTray()
        {
            Rectangle workingArea = Screen.FromPoint(Cursor.Position).WorkingArea;
            int margin = LogicalToDeviceUnits(12);
            bool rightToLeft = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft;
            // Anchored to the bottom corner of the working area, left in right-to-left cultures
            // and right otherwise, inset by 12 logical pixels. For example, a 1920x1040 working
            // area, a 320-wide form and a 12 margin put the left edge at 1920 - 320 - 12 = 1588.
            Location = new Point(rightToLeft ? (workingArea.Left + margin) : (workingArea.Right - Width - margin), workingArea.Bottom - Height - margin);
        }

        private static bool IsKeepOpenMarkerPresent()
        {
            try
            {
                string path = Path.Combine(StoragePaths.BaseDirectory, LazyStringTable.GetString407());
                return File.Exists(path) && File.ReadAllText(path).Trim() == LazyStringTable.GetString408();
            }
            catch
            {
                return false;
            }
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            // Focus moving to the tray icon's own menu must not close the popup.
            if (!app.GetTrayMenu().Visible && !suppressAutoClose && !keepOpenOnDeactivate)
            {
                Close();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using Pen pen = new Pen(BorderColor);
            // Width and Height minus one keep the right and bottom border lines inside the client
            // area.
            e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the popup and is marked handled so child controls never see it.
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}

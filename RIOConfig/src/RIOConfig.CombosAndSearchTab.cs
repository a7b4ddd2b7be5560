/*
 * Builds and binds the form's drop-down lists and the per-channel editor rows for RIO inputs and
 * outputs, adds and removes the connection-dependent tab pages, and handles the firmware
 * drag-and-drop and the search for a RIO module. Each combo is bound to a BindingList of item
 * objects that shows Text and returns Function, Polarity or Text as its SelectedValue, and each
 * combo gets its own BindingContext. The search runs on SearchForRIOBGW, and its completion
 * handler runs on the form. That handler stores RIOInformation, fills the serial, hardware and
 * firmware fields, and calls the read methods. It also shows or hides the VFD/PID page and
 * rebuilds the VFD mode combo by firmware version. State shared across these methods includes
 * RIOPortIO, RIOInformation and RioStatus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrinoZa.RIO;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Linq;
using PrinoZa.FirmwareUpload;
using PrinoZa.FileUtils;

namespace RIOConfig
{
    public partial class RIOConfig : Form
    {
        /// <summary>
        /// Builds one editor row per RIO input for indexes 0 to NUMBER_RIO_INPUTS-1 and places it
        /// in row i+1 of tableLayoutPanelInputControls, so input 0 lands in row 1 and input 3 in
        /// row 4. Column 1 holds the association combo, column 2 the polarity combo, and columns 3
        /// and 4 the active and inactive delay boxes. Each control is also stored under its index i
        /// in its own collection, so other code can reach a channel's controls by number. Row 0 and
        /// column 0 are not filled here.
        /// </summary>
        void InitializeRIOInputCombos()
        {
            for (int i = 0; i < RioModule.NUMBER_RIO_INPUTS; i++)
            {
                ComboBox theCombo = new ComboBox();
                theCombo.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                theCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                theCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
                theCombo.FormattingEnabled = true;
                theCombo.Name = "comboBoxInput" + i.ToString();
                theCombo.Size = new System.Drawing.Size(344, 24);
                comboAssociationCollection.Add(i, theCombo);
                // Binding fills the combo from VirtualDigIpCollection, so that list has to be
                // filled before this method runs; an empty list gives an empty combo.
                InitializeRIOInputAssociationCombo(theCombo);
                this.tableLayoutPanelInputControls.Controls.Add(theCombo, 1, i + 1);

                theCombo = new ComboBox();
                theCombo.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                theCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                theCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
                theCombo.FormattingEnabled = true;

                theCombo.Name = "comboBoxPolarity" + i.ToString();
                theCombo.Size = new System.Drawing.Size(344, 24);
                comboPolarityCollection.Add(i, theCombo);
                InitializeRIOInputPolarityCombo(theCombo);
                this.tableLayoutPanelInputControls.Controls.Add(theCombo, 2, i + 1);

                MaskedTextBox mtb = new MaskedTextBox();
                mtb.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                mtb.Location = new System.Drawing.Point(553, 49);
                mtb.Name = "maskedTextBoxActiveDelay" + i.ToString();
                mtb.Size = new System.Drawing.Size(104, 22);
                mtb.TabIndex = 94;
                // Both delay boxes of every row share maskedTextBox_KeyPress, so any key filtering
                // done there applies to all active and inactive delay entries alike.
                mtb.KeyPress += new KeyPressEventHandler(this.maskedTextBox_KeyPress);
                mtbActiveDelayCollection.Add(i, mtb);
                this.tableLayoutPanelInputControls.Controls.Add(mtb, 3, i + 1);

                mtb = new MaskedTextBox();
                mtb.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                mtb.Location = new System.Drawing.Point(553, 49);
                mtb.Name = "maskedTextBoxInActiveDelay" + i.ToString();
                mtb.Size = new System.Drawing.Size(104, 22);
                mtb.TabIndex = 94;
                mtb.KeyPress += new KeyPressEventHandler(this.maskedTextBox_KeyPress);
                mtbInActiveDelayCollection.Add(i, mtb);
                this.tableLayoutPanelInputControls.Controls.Add(mtb, 4, i + 1);
            }
        }

        /// <summary>
        /// Fills a combo with two fixed choices whose SelectedValue is the Polarity number: 0 for
        /// "Active Low" and 1 for "Active High". Each call builds its own list, so rows do not
        /// share items. Any exception during binding is swallowed and leaves the combo as it was.
        /// </summary>
        void InitializeRIOInputPolarityCombo(System.Windows.Forms.ComboBox theCombo)
        {
            try
            {
                BindingList<RIOInputOutputComboPolarityItem> polarityCollection = new BindingList<RIOInputOutputComboPolarityItem>
                    {
                        new RIOInputOutputComboPolarityItem(0, "Active Low"),
                        new RIOInputOutputComboPolarityItem(1, "Active High")
                    };
                theCombo.DataSource = polarityCollection;
                theCombo.DisplayMember = "Text";
                theCombo.ValueMember = "Polarity";
                // A fresh BindingContext gives this combo its own currency manager, so its
                // selected position is not tied to other controls bound through the form's
                // context.
                theCombo.BindingContext = new BindingContext();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Binds the combo to a new BindingList over VirtualDigIpCollection, and SelectedValue is
        /// the chosen item's Function. The BindingList constructor that takes a list wraps it
        /// rather than copying it, so every input's combo reads the same underlying items. If
        /// VirtualDigIpCollection is null the constructor throws, the catch swallows it and the
        /// combo stays unbound.
        /// </summary>
        void InitializeRIOInputAssociationCombo(System.Windows.Forms.ComboBox theCombo)
        {
            try
            {
                BindingList<RIOInputOutputComboItem> dataSource = new BindingList<RIOInputOutputComboItem>(VirtualDigIpCollection);


                theCombo.DataSource = dataSource;
                theCombo.DisplayMember = "Text";
                theCombo.ValueMember = "Function";
                theCombo.BindingContext = new BindingContext();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Rebuilds VfdPIDModbusFeedbackRegisterCollection on every call and binds the combo to it.
        /// The list holds Analog Input 1 (71), Analog Input 2 (72) and Custom (65535) in that
        /// order, so Custom is last in the drop-down even though it is created first. SelectedValue
        /// is the Function number.
        /// </summary>
        void InitializeVfdPIDFeedbackCombo(System.Windows.Forms.ComboBox theCombo)
        {
            try
            {
                VfdPIDModbusFeedbackRegisterCollection = new List<RIOInputOutputComboItem>();
                var customFeedback = new RIOInputOutputComboItem(65535, "Custom");
                var analogInput1 = new RIOInputOutputComboItem(71, "Analog Input 1");
                var analogInput2 = new RIOInputOutputComboItem(72, "Analog Input 2");
                VfdPIDModbusFeedbackRegisterCollection.Add(analogInput1);
                VfdPIDModbusFeedbackRegisterCollection.Add(analogInput2);
                VfdPIDModbusFeedbackRegisterCollection.Add(customFeedback);

                BindingList<RIOInputOutputComboItem> dataSource = new BindingList<RIOInputOutputComboItem>(VfdPIDModbusFeedbackRegisterCollection);

                theCombo.DataSource = dataSource;
                theCombo.DisplayMember = "Text";
                theCombo.ValueMember = "Function";
                theCombo.BindingContext = new BindingContext();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Rebuilds VfdModeCollection and the VFD tooltip, then binds the combo.
        /// SearchForRIOBGW_RunWorkerCompleted calls it again once RIOInformation holds the
        /// connected module's data. Modes 0 and 1 are always first. If the CSV file exists, only
        /// its rows follow them; otherwise modes 2 to 4 are added depending on the connection and
        /// the firmware version.
        /// </summary>
        void InitializeVfdModeCombo(System.Windows.Forms.ComboBox theCombo)
        {
            try
            {
                string vfdTooltip = "0 - Disabled." + Environment.NewLine;
                vfdTooltip += "1 - Allen Bradley Powerflex." + Environment.NewLine;
                VfdModeCollection = new List<RIOInputOutputComboItem>();
                // Order to be same as indexes of Modbus Data Reg, hence Disabled first
                var vfdModeDisabled = new RIOInputOutputComboItem(0, "Disabled");
                var vfdModeABPowerflex = new RIOInputOutputComboItem(1, "Allen Bradley PowerFlex");
                VfdModeCollection.Add(vfdModeDisabled);
                VfdModeCollection.Add(vfdModeABPowerflex);
                List<RIOInputOutputComboItem> VfdModeCsvCollection = new List<RIOInputOutputComboItem>();
                // The CSV is looked up in the same app files folder that
                // tabPageRIOFirmware_DragDrop copies dropped firmware files into.
                string filename = Path.Combine(LocalAppFiles.GetRIOAppFilesLocation(), RIO_VFD_FILE_DEF);
                // load more VFD modes if csv File exists
                if (File.Exists(filename))
                {
                    try
                    {
                        using (System.IO.StreamReader sr = new StreamReader(filename))
                        {
                            string currentLine = String.Empty;
                            while ((currentLine = sr.ReadLine()) != null)
                            {
                                // Format Example  2, Vacon NXS or 2, Vacon NX
                                string[] bits = currentLine.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                // Each line is split on commas with empty pieces dropped. The
                                // first piece goes through Int32.Parse, which accepts surrounding
                                // spaces, and the second becomes the display text as it stands, so
                                // "2, Vacon NX" gives mode 2 with text " Vacon NX", leading space
                                // included. Pieces after the second are ignored. A blank line, a
                                // line with no comma or a non-numeric first piece throws.
                                int vfdMode = Int32.Parse(bits[0]);
                                string vfdDescription = bits[1];
                                RIOInputOutputComboItem item = new RIOInputOutputComboItem(vfdMode, vfdDescription);
                                VfdModeCsvCollection.Add(item);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A bad line stops the reading at that point; rows parsed before it stay
                        // in VfdModeCsvCollection and are still appended after this message is
                        // shown.
                        MessageBox.Show(this, e.Message, "Invalid Vfd Mode file", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    
                }
                else
                {
                    // if no VFD CSV File, add this hardcoded list
                    var vfdModeVacon = new RIOInputOutputComboItem(2, "Vacon NX");
                    var vfdModeSE = new RIOInputOutputComboItem(3, "Schneider-Electric Altivar");
                    var vfdModeSiemens = new RIOInputOutputComboItem(4, "Siemens SINAMICS");
                    // When connected, a mode is offered only if the module's firmware reaches its
                    // minimum version. Firmware 1.1.4 up to below 1.2.3 gets Vacon NX (2) only,
                    // 1.2.3 or later gets modes 2, 3 and 4, and anything older than 1.1.4 gets
                    // none of them. If FirmwareVersion is null, only modes 0 and 1 remain. When
                    // not connected, all three are offered.
                    if (IsConnectedToRIO())
                    {
                        if (RIOInformation.FirmwareVersion != null)
                        {
                            if (RIOInformation.FirmwareVersion >= new PrinoZa.Versioning.VersionNumber(1, 1, 4))
                            {
                                VfdModeCollection.Add(vfdModeVacon);
                                vfdTooltip += "2 - Vacon NX." + Environment.NewLine;
                            }
                            if (RIOInformation.FirmwareVersion >= new PrinoZa.Versioning.VersionNumber(1, 2, 3))
                            {
                                VfdModeCollection.Add(vfdModeSE);
                                vfdTooltip += "3 - Schneider-Electric Altivar Process series." + Environment.NewLine;
                                VfdModeCollection.Add(vfdModeSiemens);
                                vfdTooltip += "4 - Siemens SINAMICS series." + Environment.NewLine;
                            }
                        }
                    }
                    else
                    {
                        vfdTooltip += "2 - Vacon NX." + Environment.NewLine;
                        vfdTooltip += "3 - Schneider-Electric Altivar Process series." + Environment.NewLine;
                        vfdTooltip += "4 - Siemens SINAMICS series." + Environment.NewLine;
                        VfdModeCollection.Add(vfdModeVacon);
                        VfdModeCollection.Add(vfdModeSE);
                        VfdModeCollection.Add(vfdModeSiemens);
                    }
                }

                // Modes from the csv follow the built-in Disabled and PowerFlex modes
                if (VfdModeCsvCollection.Count() > 0)
                {
                    VfdModeCollection.AddRange(VfdModeCsvCollection);
                }
                // The tooltip is always set on comboBoxVfdMode, whatever combo was passed in, and
                // it lists only the built-in modes; CSV rows are not added to it.
                toolTipVFD.SetToolTip(comboBoxVfdMode, vfdTooltip);
                BindingList<RIOInputOutputComboItem> dataSource = new BindingList<RIOInputOutputComboItem>(VfdModeCollection);

                theCombo.DataSource = dataSource;
                theCombo.DisplayMember = "Text";
                theCombo.ValueMember = "Function";
                theCombo.BindingContext = new BindingContext();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Binds the combo to a new BindingList over VfdModbusErrorModeCollection, which is filled
        /// outside this method, and SelectedValue is the item's Function. A null collection makes
        /// the constructor throw; that is swallowed and leaves the combo unbound.
        /// </summary>
        void InitializeVfdModbusErrorModeCombo(System.Windows.Forms.ComboBox theCombo)
        {
            try
            {
                BindingList<RIOInputOutputComboItem> dataSource = new BindingList<RIOInputOutputComboItem>(VfdModbusErrorModeCollection);

                theCombo.DataSource = dataSource;
                theCombo.DisplayMember = "Text";
                theCombo.ValueMember = "Function";
                theCombo.BindingContext = new BindingContext();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Binds the combo to a BindingList over TcpWatchDogModeCollection, with SelectedValue as
        /// the item's Function. Binding errors are swallowed.
        /// </summary>
        void InitializeTcpWatchdogModeCombo(System.Windows.Forms.ComboBox theCombo)
        {
            try
            {
                BindingList<RIOInputOutputComboItem> dataSource = new BindingList<RIOInputOutputComboItem>(TcpWatchDogModeCollection);

                theCombo.DataSource = dataSource;
                theCombo.DisplayMember = "Text";
                theCombo.ValueMember = "Function";
                theCombo.BindingContext = new BindingContext();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Unlike most combos here, ValueMember is Text, so SelectedValue is the displayed baud
        /// rate string rather than a Function number; code that needs the rate as a number has to
        /// convert that text.
        /// </summary>
        void InitializeModbusRTUBaudrateCombo(System.Windows.Forms.ComboBox theCombo)
        {
            try
            {
                BindingList<RIOInputOutputComboItem> dataSource = new BindingList<RIOInputOutputComboItem>(ModbusRTUBaudrateCollection);

                theCombo.DataSource = dataSource;
                theCombo.DisplayMember = "Text";
                theCombo.ValueMember = "Text";
                theCombo.BindingContext = new BindingContext();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Parity also uses Text as its ValueMember, so SelectedValue is the displayed parity
        /// string itself.
        /// </summary>
        void InitializeModbusRTUParityCombo(System.Windows.Forms.ComboBox theCombo)
        {
            try
            {
                BindingList<RIOInputOutputComboItem> dataSource = new BindingList<RIOInputOutputComboItem>(ModbusRTUParityCollection);

                theCombo.DataSource = dataSource;
                theCombo.DisplayMember = "Text";
                theCombo.ValueMember = "Text";
                theCombo.BindingContext = new BindingContext();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Follows the same pattern as the input rows, with NUMBER_RIO_OUTPUTS rows in
        /// tableLayoutPanelOutputControls. Output i goes in row i+1, with only the association
        /// combo in column 1 and the polarity combo in column 2, and no delay boxes.
        /// </summary>
        void InitializeRIOOutputCombos()
        {
            for (int i = 0; i < RioModule.NUMBER_RIO_OUTPUTS; i++)
            {
                ComboBox theCombo = new ComboBox();
                theCombo.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                theCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                theCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
                theCombo.FormattingEnabled = true;
                theCombo.Name = "comboBoxOutput" + i.ToString();
                theCombo.Size = new System.Drawing.Size(344, 24);
                comboOutputAssociationCollection.Add(i, theCombo);
                InitializeRIOOutputAssociationCombo(theCombo);
                this.tableLayoutPanelOutputControls.Controls.Add(theCombo, 1, i + 1);


                theCombo = new ComboBox();
                theCombo.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                theCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                theCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
                theCombo.FormattingEnabled = true;

                theCombo.Name = "comboBoxOutputPolarity" + i.ToString();
                theCombo.Size = new System.Drawing.Size(344, 24);
                comboOutputPolarityCollection.Add(i, theCombo);
                InitializeRIOOutputPolarityCombo(theCombo);
                this.tableLayoutPanelOutputControls.Controls.Add(theCombo, 2, i + 1);
            }
        }

        /// <summary>
        /// Offers the same two choices as input polarity (0 Active Low, 1 Active High), but binds a
        /// plain List rather than a BindingList.
        /// </summary>
        void InitializeRIOOutputPolarityCombo(System.Windows.Forms.ComboBox theCombo)
        {
            try
            {
                List<RIOInputOutputComboPolarityItem> polarityCollection = new List<RIOInputOutputComboPolarityItem>
                {
                    new RIOInputOutputComboPolarityItem(0, "Active Low"),
                    new RIOInputOutputComboPolarityItem(1, "Active High")

                };
                theCombo.DataSource = polarityCollection;
                theCombo.DisplayMember = "Text";
                theCombo.ValueMember = "Polarity";
                theCombo.BindingContext = new BindingContext();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Output association combos read VirtualDigOpCollection, each through its own BindingList
        /// wrapper over the same items; SelectedValue is the item's Function.
        /// </summary>
        void InitializeRIOOutputAssociationCombo(System.Windows.Forms.ComboBox theCombo)
        {
            try
            {
                BindingList<RIOInputOutputComboItem> dataSource = new BindingList<RIOInputOutputComboItem>(VirtualDigOpCollection);

                theCombo.DataSource = dataSource;
                theCombo.DisplayMember = "Text";
                theCombo.ValueMember = "Function";
                theCombo.BindingContext = new BindingContext();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Adds the five connection-dependent pages in this fixed order, which becomes their tab
        /// order after any pages already present. tabPageVfdPID is not among them;
        /// SearchForRIOBGW_RunWorkerCompleted adds or removes it by firmware version.
        /// </summary>
        void AddTabPages()
        {
            try
            {
                tabRIOConfiguration.TabPages.Add(tabPageRIOFirmware);
                tabRIOConfiguration.TabPages.Add(tabPageRIO_Inputs);
                tabRIOConfiguration.TabPages.Add(tabPageRIO_Outputs);
                tabRIOConfiguration.TabPages.Add(tabPageNetwork);
                tabRIOConfiguration.TabPages.Add(tabPageWatchdog);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Removes the same five pages that AddTabPages adds; tabPageVfdPID is handled separately.
        /// Any exception is swallowed.
        /// </summary>
        void RemoveTabPages()
        {
            try
            {
                tabRIOConfiguration.TabPages.Remove(tabPageRIOFirmware);
                tabRIOConfiguration.TabPages.Remove(tabPageRIO_Inputs);
                tabRIOConfiguration.TabPages.Remove(tabPageRIO_Outputs);
                tabRIOConfiguration.TabPages.Remove(tabPageNetwork);
                tabRIOConfiguration.TabPages.Remove(tabPageWatchdog);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Copies dropped files whose names match the firmware pattern into the app files folder,
        /// creating the folder if needed. An existing target is overwritten only after the user
        /// answers Yes, and No skips that file. A copy error for one file is shown, and the loop
        /// then moves on to the next file.
        /// </summary>
        private void tabPageRIOFirmware_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                string filesCopied = string.Empty;
                // GetData returns the full paths of the dropped files. If the drop carried no file
                // list, the cast gives null and the foreach throws into the outer catch.
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                foreach (string file in files)
                {
                    string filename = Path.GetFileName(file);
                    // Length counts the whole file name, extension included. With the "RF_" or
                    // "RB_" prefix (3 chars) and ".GALNOZO_2" (11 chars), 18 or 19 leaves 4 or 5
                    // chars in between. With ".MD5_2" (6 chars) it leaves 9 or 10. Other names are
                    // skipped without a message.
                    if ((filename.Length == 18) ||
                        (filename.Length == 19))
                    {
                        // The suffix and prefix checks compare against ToUpper of the name, so
                        // lowercase or mixed-case names match as well.
                        if ((filename.ToUpper().EndsWith(".GALNOZO_2") ||
                            (filename.ToUpper().EndsWith(".MD5_2"))))
                        {
                            if ((filename.ToUpper().StartsWith("RF_") ||
                                (filename.ToUpper().StartsWith("RB_"))))
                            {
                                //Copy the File to the correct location
                                string destFile = Path.Combine(LocalAppFiles.GetRIOAppFilesLocation(), filename);
                                try
                                {
                                    if (!Directory.Exists(LocalAppFiles.GetRIOAppFilesLocation()))
                                    {
                                        Directory.CreateDirectory(LocalAppFiles.GetRIOAppFilesLocation());
                                    }
                                    if (File.Exists(destFile))
                                    {                  
                                        if (MessageBox.Show(destFile + " exists. Overwrite file ?", "File already exists", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        {
                                            File.Copy(file, destFile, true);
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        File.Copy(file, destFile);
                                    }
                                    // Only files that were actually copied reach this line, since
                                    // the No answer continues past it and a failed copy jumps to
                                    // the catch.
                                    filesCopied = filesCopied + destFile + Environment.NewLine;
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "File Copy Fail !", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                        }
                    }
                }
                // The summary and the GetRIOFirmware(false) refresh happen only when at least one
                // file was copied in this drop.
                if (filesCopied.Length > 0)
                {
                    MessageBox.Show("Files Copied " + Environment.NewLine + filesCopied, "Files Copied OK !", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    GetRIOFirmware(false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "File Copy Fail !", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Shows a drop cursor only when the drag carries a file list, so other data cannot be
        /// dropped on the firmware page.
        /// </summary>
        private void tabPageRIOFirmware_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Runs each time the search page is entered. It unchecks checkBoxRecovery and resumes the
        /// drawing that tabPageSearch_Leave suspended. If there is no open port, it also clears the
        /// firmware tooltips, hides the update button, resets the firmware label colour and calls
        /// SetSearchControlsState(false). With an open port, the found module's display is left as
        /// it is.
        /// </summary>
        private void tabPageSearch_Enter(object sender, EventArgs e)
        {
            bool bResume = false;

            //Default to false
            checkBoxRecovery.Checked = false;

            DrawingControl.ResumeDrawing(tableLayoutPanelSearchForRIO);

            // The checks are chained so that RIOPortIO.Port is read only after RIOPortIO is known
            // to be non-null, and IsOpen only after Port is.
            if (RIOPortIO == null)
            {
                bResume = true;
            }
            else if (RIOPortIO.Port == null)
            {
                bResume = true;
            }
            else if (!RIOPortIO.Port.IsOpen)
            {
                bResume = true;
            }

            if (bResume)
            {
                toolTipFirmware.RemoveAll();
                PrinoZa.ThreadSafe.ThreadSafe.SetControlProperty(buttonUpdateFW, "Visible", false);
                PrinoZa.ThreadSafe.ThreadSafe.SetControlProperty(labelFirmwareVersion, "BackColor", Color.Transparent);
                SetSearchControlsState(false);
            }
        }

        /// <summary>
        /// Suspends drawing of the search panel and asks a running search to stop. CancelAsync only
        /// sets a request flag that DoWork has to check; the completion handler still runs later,
        /// with Cancelled set only if DoWork marks the run cancelled.
        /// </summary>
        private void tabPageSearch_Leave(object sender, EventArgs e)
        {
            try
            {
                DrawingControl.SuspendDrawing(tableLayoutPanelSearchForRIO);
                if (SearchForRIOBGW.IsBusy)
                {
                    SearchForRIOBGW.CancelAsync();
                }
                // This sleep blocks the form's thread for 200 ms on every leave, whether or not a
                // search was running.
                Thread.Sleep(200);

            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Animates the searching label by adding a dot on each tick and resetting the text once it
        /// reaches SEARCHING_STRING plus six characters. Starting from SEARCHING_STRING, the label
        /// therefore cycles through zero to five visible dots. The reset depends only on length, so
        /// it matches only when the label started at SEARCHING_STRING's length.
        /// </summary>
        private void timerSearch_Tick(object sender, EventArgs e)
        {
            labelRIO.Text += ".";
            if (labelRIO.Text.Length == (SEARCHING_STRING.Length + 6))
            {
                labelRIO.Text = SEARCHING_STRING;
            }
        }

        /// <summary>
        /// Returns true only when RIOPortIO exists and its Port is open. Each failure is raised as
        /// an exception inside the try, so one catch both returns false and, when displayMsg is
        /// true, shows the reason. Any other exception from the check, such as one from reading
        /// Port, is handled the same way.
        /// </summary>
        public bool IsConnectedToRIO(bool displayMsg = false)
        {
            bool returnValue = false;
            try
            {
                if (RIOPortIO == null)
                {
                    throw new Exception("Rio port not connected");
                }
                else if (!RIOPortIO.Port.IsOpen)
                {
                    throw new Exception("Rio port " + RIOPortIO.PortName + " not open");
                }
                else
                {
                    returnValue = true;
                }
            }
            catch (Exception ex)
            {
                if (displayMsg)
                {
                    MessageBox.Show(this, ex.Message, "Not connected to RIO", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Writes a timestamped line to RIO_DEBUG_FILE in the user's Personal folder, but only if
        /// that file already exists, so logging is switched on by creating the file. With bAppend
        /// false, the file is replaced by this single line. The method is static, so it can be
        /// called without a form, and write errors are swallowed.
        /// </summary>
        public static void WriteToDebugFile(string debugText, bool bAppend = true)
        {
            try
            {
                string filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), RIO_DEBUG_FILE);
                if (File.Exists(filename))
                {
                    using (StreamWriter sw = new StreamWriter(filename, bAppend))
                    {
                        string result = DateTime.Now.ToString("dd-MMM-yyyy HH-mm-ss") + " : " + debugText;
                        sw.WriteLine(result);
                        sw.Flush();
                    }
                }
            }
            catch (Exception) { }
        }

        #region BackgroundWorkers

        /// <summary>
        /// Creates the search worker with cancellation and progress reporting enabled and hooks up
        /// DoWork and RunWorkerCompleted. SearchForRIOBGW stays null until this runs, so it must
        /// run before a search is started.
        /// </summary>
        void InitializeSearchForRIOBGW()
        {
            try
            {
                SearchForRIOBGW = new BackgroundWorker();
                SearchForRIOBGW.WorkerSupportsCancellation = true;
                SearchForRIOBGW.DoWork +=
                    new DoWorkEventHandler(SearchForRIOBGW_DoWork);
                SearchForRIOBGW.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(
                    SearchForRIOBGW_RunWorkerCompleted);
                SearchForRIOBGW.WorkerReportsProgress = true;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Handles the end of a search on the form's thread and first stops timerSearch, so the dot
        /// animation ends whatever the outcome. A RioInfo result means a module was found and the
        /// form is filled from it. An Exception or an unknown result only changes labelRIO, and a
        /// TabPage result switches to the firmware tab. Those three outcomes leave RioStatus as it
        /// was.
        /// </summary>
        private void SearchForRIOBGW_RunWorkerCompleted(object sender,
                                       RunWorkerCompletedEventArgs e)
        {
            try
            {
                timerSearch.Enabled = false;
                if (!e.Cancelled)
                {
                    // Reading e.Result when the worker ended with an error rethrows that error.
                    // The outer catch then shows it and leaves the form not connected. Cancelled
                    // is checked first because reading Result on a cancelled run also throws.
                    if (e.Result is RioInfo)
                    {
                        // RIOInformation is stored before the reads below and before
                        // InitializeVfdModeCombo, which checks RIOInformation.FirmwareVersion when
                        // choosing the VFD modes.
                        RIOInformation = (RioInfo)e.Result;
                        int serialNr = 0;
                        // A serial number that parses to 0 counts as unset and stays editable so
                        // one can be sent with buttonSendSerial. Any other number locks the field
                        // and the button, for example "00123", which parses to 123. Text that is
                        // not a number locks them as well.
                        if (Int32.TryParse(RIOInformation.SerialNumberStr, out serialNr))
                        {
                            if (serialNr == 0)
                            {
                                maskedTextBoxSerialNumber.Text = RIOInformation.SerialNumberStr;
                                maskedTextBoxSerialNumber.Enabled = true;
                                buttonSendSerial.Enabled = true;
                            }
                            else
                            {
                                //Disable editing of the serial number            
                                maskedTextBoxSerialNumber.Text = RIOInformation.SerialNumberStr;
                                maskedTextBoxSerialNumber.Enabled = false;
                                buttonSendSerial.Enabled = false;
                            }
                        }
                        else // cannot convert to int, assume production serial number
                        {
                            //Disable editing of the serial number            
                            maskedTextBoxSerialNumber.Text = RIOInformation.SerialNumberStr;
                            maskedTextBoxSerialNumber.Enabled = false;
                            buttonSendSerial.Enabled = false;
                        }

                        labelHardwareID.Text = RIOInformation.HardwareIDStr;
                        labelFirmwareVersion.Text = RIOInformation.FirmwareVersion.AsString;

                        // These reads run in sequence after the module is accepted; if any of them
                        // throws, the outer catch closes the port and reports the form as not
                        // connected.
                        ReadRIODateTime();
                        ReadRIOUpTime();
                        ReadAllInputData();
                        ReadAllOutputData();
                        ReadNetworkInformation(false,0);
                        ReadWatchdogInfo();
                        
                        // Modules older than 1.0.26 lose the VFD/PID page. Newer ones get it added
                        // once, have their VFD/PID data read, and get the VFD mode combo rebuilt
                        // so its modes match this firmware.
                        if (RIOInformation.FirmwareVersion < new PrinoZa.Versioning.VersionNumber(1, 0, 26))
                        {
                            if (tabRIOConfiguration.TabPages.Contains(tabPageVfdPID))
                            {
                                tabRIOConfiguration.TabPages.Remove(tabPageVfdPID);
                            }
                        }
                        else
                        {

                            if (!tabRIOConfiguration.TabPages.Contains(tabPageVfdPID))
                            {
                                tabRIOConfiguration.TabPages.Add(tabPageVfdPID);
                            }
                            ReadVfdPIDInformation();
                            InitializeVfdModeCombo(comboBoxVfdMode);
                        }

                        commandWindowToolStripMenuItem.Enabled = true;
                        openToolStripMenuItem.Enabled = true;
                        saveToolStripMenuItem.Enabled = true;

                        // Check Firmware Version
                        FirmwareFileVersionInfo ffvi = null;
                        // Looks for the newest RIO firmware file. If that file is newer than the
                        // module's version, the label turns red, the update button appears and a
                        // tooltip explains why. If no file is found, the label and button are left
                        // unchanged here.
                        FirmwareFileVersionInfo.GetLatestFirmware("*", DeviceType.RIOFirmware, out ffvi);
                        if (ffvi != null)
                        {
                            if (ffvi.Version > RIOInformation.FirmwareVersion)
                            {
                                string tooltip = "New firmware version " + ffvi.Version.AsString + " available." + System.Environment.NewLine +
                                    "Click the Update button to go to the firmware update page.";
                                labelFirmwareVersion.BackColor = Color.Red;
                                buttonUpdateFW.Visible = true;
                                toolTipFirmware.SetToolTip(this.labelFirmwareVersion,tooltip);
                            }
                            else
                            {
                                labelFirmwareVersion.BackColor = Color.Transparent;
                                buttonUpdateFW.Visible = false;
                            }
                        }
                        // The write settings button is enabled only when ReadRIOSettings is set.
                        if(ReadRIOSettings != null)
                        {
                            PrinoZa.ThreadSafe.ThreadSafe.SetControlProperty(buttonWriteSettings, "Enabled", true);
                        }


                        // The connected state is reported last, so the form shows connected only
                        // after every read and check above has finished without throwing.
                        SetSearchControlsState(true);
                        PrinoZa.ThreadSafe.ThreadSafe.SetControlProperty(labelRIO, "Text", "RIO module found on port " + RIOPortIO.PortName + ".");
                        RioStatus = RioConnectionStatus.Connected;
                        UpdateSearchButton();
                    }
                    else if (e.Result is Exception)
                    {
                        Exception x = (Exception)e.Result;
                        PrinoZa.ThreadSafe.ThreadSafe.SetControlProperty(labelRIO, "Text", "Error " + x.Message);
                    }
                    else if (e.Result is TabPage)
                    {
                        //Select in Firmware tab
                        tabRIOConfiguration.SelectedTab = this.tabPageRIOFirmware;
                    }
                    else
                    {
                        PrinoZa.ThreadSafe.ThreadSafe.SetControlProperty(labelRIO, "Text", "No RIO found");
                    }
                }
                else
                {
                    // On cancel the form is marked not connected and the search button is
                    // refreshed to match.
                    PrinoZa.ThreadSafe.ThreadSafe.SetControlProperty(labelRIO, "Text", "Search Cancelled");
                    RioStatus = RioConnectionStatus.NotConnected;
                    UpdateSearchButton();
                }
            }
            catch (Exception ex)
            {
                // A search that failed, or a read after connecting that threw, leaves no
                // connection.
                ClosePort();
                // e.Error is preferred for the message, so when the worker itself failed, its own
                // exception text is shown instead of the wrapper exception that reading Result
                // raised.
                PrinoZa.ThreadSafe.ThreadSafe.SetControlProperty(labelRIO, "Text", "Error " + (e.Error ?? ex).Message);
                RioStatus = RioConnectionStatus.NotConnected;
                UpdateSearchButton();
            }
        }
        #endregion

    }
}

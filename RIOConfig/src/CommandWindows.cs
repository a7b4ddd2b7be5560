/*
 * Gives a small window for typing one console command and an optional value and sending them to
 * the RIO over a serial port supplied by the caller. Each Send trims both fields, makes one
 * GenericConsoleCommand call, and then writes an echo line, the reply and any failure note to a
 * read-only log. Exceptions are shown in the same log instead of reaching the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PrinoZa.RIO;
using PrinoZa.SerialIO;

namespace RIOConfig
{
    /// <summary>
    /// Sends one typed console command to the connected RIO (RioModule.GenericConsoleCommand) and
    /// shows the reply. A value, when given, is written and read back.
    /// </summary>
    public partial class CommandWindows : Form
    {
        private const int COMMAND_RETRIES = 1;

        /// <summary>
        /// The form only reads Port from this object and never opens or closes it; the caller keeps
        /// ownership.
        /// </summary>
        private readonly SerialPortIo RIOPortIO;
        private TableLayoutPanel tableLayoutPanelCommand;
        private Label labelCommand;
        private TextBox textBoxCommand;
        private Label labelValue;
        private TextBox textBoxValue;
        private Button buttonSend;
        private TextBox textBoxReply;

        public CommandWindows(SerialPortIo portIO)
        {
            RIOPortIO = portIO;
            InitializeComponent();
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            string command = textBoxCommand.Text.Trim();
            // A blank or whitespace-only command sends nothing and adds nothing to the log.
            if (command.Length == 0)
            {
                return;
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;
                string reply;
                bool ok = RioModule.GenericConsoleCommand(RIOPortIO.Port, command, COMMAND_RETRIES, out reply, textBoxValue.Text.Trim());
                // The echo is written after the call returns. Command "rate" with value "5" gives
                // "> rate 5", and an empty value gives "> rate" with no trailing space.
                textBoxReply.AppendText("> " + (command + " " + textBoxValue.Text.Trim()).Trim() + Environment.NewLine);
                textBoxReply.AppendText(reply.Replace("\r\n", Environment.NewLine) + Environment.NewLine);
                if (!ok)
                {
                    textBoxReply.AppendText("Command failed" + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the call or from logging ends up here, so the form stays open
                // and usable.
                textBoxReply.AppendText(ex.Message + Environment.NewLine);
            }
            finally
            {
                // Runs after both success and failure, so the wait cursor never stays on.
                this.Cursor = Cursors.Default;
            }
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanelCommand = new TableLayoutPanel();
            this.labelCommand = new Label();
            this.textBoxCommand = new TextBox();
            this.labelValue = new Label();
            this.textBoxValue = new TextBox();
            this.buttonSend = new Button();
            this.textBoxReply = new TextBox();
            this.tableLayoutPanelCommand.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelCommand
            // 
            this.tableLayoutPanelCommand.ColumnCount = 5;
            this.tableLayoutPanelCommand.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanelCommand.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            this.tableLayoutPanelCommand.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanelCommand.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.tableLayoutPanelCommand.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanelCommand.Controls.Add(this.labelCommand, 0, 0);
            this.tableLayoutPanelCommand.Controls.Add(this.textBoxCommand, 1, 0);
            this.tableLayoutPanelCommand.Controls.Add(this.labelValue, 2, 0);
            this.tableLayoutPanelCommand.Controls.Add(this.textBoxValue, 3, 0);
            this.tableLayoutPanelCommand.Controls.Add(this.buttonSend, 4, 0);
            this.tableLayoutPanelCommand.Controls.Add(this.textBoxReply, 0, 1);
            this.tableLayoutPanelCommand.SetColumnSpan(this.textBoxReply, 5);
            this.tableLayoutPanelCommand.Dock = DockStyle.Fill;
            this.tableLayoutPanelCommand.Name = "tableLayoutPanelCommand";
            this.tableLayoutPanelCommand.RowCount = 2;
            this.tableLayoutPanelCommand.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            this.tableLayoutPanelCommand.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // 
            // labelCommand
            // 
            this.labelCommand.Anchor = AnchorStyles.Left;
            this.labelCommand.AutoSize = true;
            this.labelCommand.Name = "labelCommand";
            this.labelCommand.Text = "Command";
            // 
            // textBoxCommand
            // 
            this.textBoxCommand.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxCommand.Name = "textBoxCommand";
            this.textBoxCommand.TabIndex = 0;
            // 
            // labelValue
            // 
            this.labelValue.Anchor = AnchorStyles.Left;
            this.labelValue.AutoSize = true;
            this.labelValue.Name = "labelValue";
            this.labelValue.Text = "Value";
            // 
            // textBoxValue
            // 
            this.textBoxValue.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.TabIndex = 1;
            // 
            // buttonSend
            // 
            this.buttonSend.Anchor = AnchorStyles.Right;
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new Size(75, 26);
            this.buttonSend.TabIndex = 2;
            this.buttonSend.Text = "Send";
            this.buttonSend.Click += new EventHandler(this.buttonSend_Click);
            // 
            // textBoxReply
            // 
            this.textBoxReply.Dock = DockStyle.Fill;
            this.textBoxReply.Font = new Font(FontFamily.GenericMonospace, 9F);
            this.textBoxReply.Multiline = true;
            this.textBoxReply.Name = "textBoxReply";
            this.textBoxReply.ReadOnly = true;
            this.textBoxReply.ScrollBars = ScrollBars.Vertical;
            this.textBoxReply.TabIndex = 3;
            // 
            // CommandWindows
            // 
            this.AcceptButton = this.buttonSend;
            this.ClientSize = new Size(560, 360);
            this.Controls.Add(this.tableLayoutPanelCommand);
            this.Name = "CommandWindows";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "RIO Command Window";
            this.tableLayoutPanelCommand.ResumeLayout(false);
            this.tableLayoutPanelCommand.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

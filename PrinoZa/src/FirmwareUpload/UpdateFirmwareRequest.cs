/*
 * Holds the settings and running state of one firmware update: the firmware file, the selected
 * port, the cancel and started flags, and the worker and progress bar used to report progress.
 */
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;

namespace PrinoZa.FirmwareUpload
{
    public class UpdateFirmwareRequest
    {
        public ProgressBar DownLoadProgressBar { get; set; }
        public BackgroundWorker Worker { get; set; }
        public FirmwareFileVersionInfo FirmwareFileVersion { get; set; }
        public bool CancelUpload { get; set; }
        public bool UpdateStarted { get; set; }
        public string PortSelected { get; set; }
        public SerialPort Port { get; set; }
        public bool ValidFirmwareFound { get; set; }

        public bool IsKeyPadFirmware {get; set; }
        public UpdateFirmwareRequest(FirmwareFileVersionInfo _firmwareFileVersion)
        {
            FirmwareFileVersion = _firmwareFileVersion;
            CancelUpload = false;
            UpdateStarted = false;
            PortSelected = string.Empty;
            ValidFirmwareFound = false;
            Worker = null;
        }

        /// <summary>
        /// Does nothing without a worker; BackgroundWorker.ReportProgress throws when that worker
        /// has WorkerReportsProgress turned off.
        /// </summary>
        public void UpdateProgress(int percentage)
        {
            if (this.Worker != null)
            {
                this.Worker.ReportProgress(percentage);
            }
        }
    }
}

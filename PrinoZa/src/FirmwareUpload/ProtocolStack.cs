/*
 * Sends and receives protocol frames over a serial port. SendMessage transmits only complete
 * messages, finalizing the frame and writing its raw bytes. Poll replaces the receive frame and
 * feeds it port bytes until it is complete or reading stops; GetReceivedFrame and
 * GetReceivedMessage then return what was assembled, so Poll has to run before either of them.
 */
using System;
using System.IO.Ports;

namespace PrinoZa.FirmwareUpload
{
    class ProtocolStack
    {
        private SerialPort Port { get; set; }
        private ProtocolRxFrame rxFrame { get; set; }

        public ProtocolStack(SerialPort _port)
        {
            Port = _port;
            rxFrame = null;
        }

        public bool SendFrame(ProtocolTxFrame frame)
        {
            bool status = false;
            try
            {
                // Finalize also returns 0 for a frame that was already finalized, so resending the
                // same frame writes the same bytes.
                if (frame.Finalize() == 0)
                {
                    int tx_frame_size = 0;
                    Byte[] temp_frame = frame.GetRawFrame(ref tx_frame_size);
                    this.Port.Write(temp_frame, 0, tx_frame_size);
                    status = true;
                }
            }
            catch (Exception ex) {
                string exception = ex.Message;
                status = false;
            }

            return status;
        }

        public void ClearRxTxBuffers()
        {
            this.Port.DiscardInBuffer();
            this.Port.DiscardOutBuffer();
        }

        public bool SendMessage(ProtocolRawTxMessage raw_tx_message)
        {
            bool status = false;

            if (raw_tx_message.IsComplete() && raw_tx_message.Valid)
            {
                status = this.SendFrame(raw_tx_message.GetTxFrame());
            }
            else
                status = false;
            return status;
        }

        public ProtocolRawRxMessage GetReceivedMessage()
        {
            ProtocolRawRxMessage raw_message = new ProtocolRawRxMessage();
            // When no complete frame is available, Factory gets null and the returned message has
            // zero arguments and type 0.
            raw_message.Factory(this.GetReceivedFrame());            
            return raw_message;
        }

        public ProtocolRxFrame GetReceivedFrame()
        {
            ProtocolRxFrame ret_frame = null;
            // Null before the first Poll and whenever the last Poll ended without a complete
            // frame.
            if (this.rxFrame != null && this.rxFrame.IsComplete())
                ret_frame = this.rxFrame;
            return ret_frame;
        }

        public int Poll(int maxRetryAttempts, out string error)
        {
            error = string.Empty;
            int bytesRead = 0;
            try
            {
                // A new frame per call, so bytes of an earlier incomplete frame are never carried
                // over.
                rxFrame = new ProtocolRxFrame();
                int data;
                int retryAttempts = 0;
                System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                while (rxFrame.IsComplete() != true)
                {
                    try
                    {
                        data = this.Port.ReadByte();
                        rxFrame.feed((Byte)data);
                        bytesRead++;
                    }
                    catch (System.TimeoutException)
                    {
                        // Timeouts are counted across the whole call, not only consecutive ones;
                        // with maxRetryAttempts 3 the loop stops on the fourth timeout.
                        retryAttempts++;
                        System.Threading.Thread.Sleep(2);
                        if (retryAttempts > maxRetryAttempts)
                        {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        error = ex.Message;
                        break;
                    }
                }
                sw.Stop();
                // Written once the loop ends, this summary replaces any exception message stored
                // in error inside the loop.
                error = "Bytes read " + bytesRead.ToString() + " Timeouts " + retryAttempts.ToString() + " time " + sw.ElapsedMilliseconds.ToString() + " Timeout " + this.Port.ReadTimeout.ToString();
            }
            catch (Exception) { }

            // A nonzero count does not mean a frame arrived; completeness is checked through
            // GetReceivedFrame.
            return bytesRead;
        }
    }
}

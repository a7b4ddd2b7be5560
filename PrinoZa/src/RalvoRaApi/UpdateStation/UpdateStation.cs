using System;
using System.Collections.Generic;
using System.Net.Http;

using PrinoZa.RalvoRaApi.Services;
using PrinoZa.RalvoRaApi.Models;
using PrinoZa.FileUtils;
using PrinoZa.RalvoRaApi.DataContract;
using PrinoZa.RalvoRaApi.DataContract.Requests;

namespace PrinoZa.RalvoRaApi.UpdateStation
{
    /// <summary>
    /// Creates or updates one device and one slave on the RalvoRa service, using the IMEI as the
    /// lookup key.
    /// </summary>
    public class UpdateStation
    {
        #region Properties
        private string EncryptionKey
        {
            get;
            set;
        }
        private DeraggerInfo DeraggerInformation
        {
            get;
            set;
        }
        #endregion // Properties

        #region Constructor and Deconstructor
        /// <summary>
        /// The key is kept for decrypting the information file on the first Update call.
        /// </summary>
        public UpdateStation(string key)
        {
            EncryptionKey = key;
            DeraggerInformation = null;
        }
        #endregion // Constructor and Deconstructor

        #region Public Functions
        /// <summary>
        /// Returns the response of the last call made. When a step fails, the method returns at
        /// once with that response and that step's validation errors. It may change aquaDevice.ID
        /// and aquaDevice.ClientReference.
        /// </summary>
        public HttpResponseMessage Update(Device aquaDevice, SlaveModel aquaSlave, out Dictionary<string, string[]> validationErrorCollection)
        {
            HttpResponseMessage response = null;
            validationErrorCollection = new Dictionary<string, string[]>();
            try
            {
                // Decrypted once per instance, then reused.
                if (DeraggerInformation is null)
                {
                    // load and decrypt the information file
                    InitInformationFile();
                }

                if (DeraggerInformation.mRalvoRaSettings is null)
                {
                    throw new RalvoRaEndPointNotDefinedException("RalvoRa endpoint and authorization key not defined.");
                }

                // now read the endpoint and authorization key from the decrypted settings
                string API_URI = DeraggerInformation.mRalvoRaSettings.mRalvoRaApiUri;
                string API_AUTH_KEY = DeraggerInformation.mRalvoRaSettings.mRalvoRaAuthorizationKey;

                // create the Device filter. for 1st tiem update, IMEI will be 0. for subsequent updates, need to get the device ID via the IMEI to update.
                DeviceFilter filter = new DeviceFilter();
                // Only the first device returned for this IMEI is used.
                filter.IMEI = aquaDevice.IMEI;
                List<Device> deviceResponseList = new List<Device>();

                DeviceService deviceService = new DeviceService(API_AUTH_KEY, API_URI);

                // get the list of devices on teh cloudAPI filtered by the attached AquaDNDevice.IMEI
                response = deviceService.Get(filter, out deviceResponseList);
                if (response.IsSuccessStatusCode)
                {
                    // This changes the caller's device object, not just the request.
                    if (aquaDevice.ClientReference == null)
                    {
                        aquaDevice.ClientReference = aquaDevice.IMEI;
                    }

                    // create the update device Json object from the local Dragger Info file.
                    UpdateDevice updateDevice = new UpdateDevice()
                    {
                        DeviceID = aquaDevice.ID,
                        IMEI = aquaDevice.IMEI,
                        ClientReference = aquaDevice.ClientReference,
                        Name = aquaDevice.Name,
                        Imperial = aquaDevice.Imperial,
                        Latitude = aquaDevice.Latitude,
                        Longitude = aquaDevice.Longitude,
                        DeviceTypeID = aquaDevice.DeviceTypeID
                    };
                    List<string> slaveIdList = new List<string>();

                    // create the device service object to use the json object created from the local dragger file
                    DeviceService DevSvc = new DeviceService(API_AUTH_KEY, API_URI);
                    SlaveService slaveService;
                    UpdateSlave slaveData;

                    // if the response list count us 0, we need to create new device profile, else we have an existing entry to upload the 
                    // local dragger info to update the device
                    if (deviceResponseList.Count > 0)
                    {
                        // if there is an existing device profile on teh cloudAPI, we know that IMEI is a unique identifier
                        // get the 1st device from the filter name (in this case it is the IMEI of our dragger)
                        Device deviceData = deviceResponseList[0];

                        // set the devive ID of the local dragger object based on what is sent via the API
                        aquaDevice.ID = deviceData.ID;

                        // at this point, we have the update device object too, but we need the device ID
                        // once we get the device ID from the cloudAPI, need to update the update device object
                        updateDevice.DeviceID = deviceData.ID;
                        // DeviceID has already been replaced with the ID found on the service, not
                        // the local one.
                        response = DevSvc.Update(updateDevice, out validationErrorCollection);
                        if (!response.IsSuccessStatusCode)
                        {
                            // if the update fails, no point continuing with the slave list and exit the routine
                            // there shouldn't be any validation errors here, but just in case
                            return response;
                        }

                        // get the list of slave ID assigned to the dragger. we don't want to accidentally overwrite tank profies on the cloudAPI
                        DeviceModel device = new DeviceModel(deviceData);
                        // These IDs decide whether the slave is updated or created.
                        slaveIdList = device.SlaveIdentifiers;
                    }
                    else
                    {
                        // if IMEI is not on our cloud profile list, create the new device from the json update device object
                        response = deviceService.Create(updateDevice, out validationErrorCollection);
                        if (!response.IsSuccessStatusCode)
                        {
                            return response;
                        }
                        
                        // refresh the IMEI Filter to retrive the list of Device profiles. it should contain out new device profile
                        // if so, assign the device ID to our dragger object
                        response = deviceService.Get(filter, out deviceResponseList);
                        // After a create, the new ID is read back. If that read fails or returns
                        // nothing, aquaDevice.ID keeps its previous value and the slave is sent
                        // with it.
                        if(response.IsSuccessStatusCode)
                        {
                           if (deviceResponseList.Count > 0)
                            {
                                Device deviceData = deviceResponseList[0];
                                aquaDevice.ID = deviceData.ID;
                            }
                        }
                    }

                    // initialise the slave svc, the slave update object based on the local dragger object. it has the imei as submitted via cloudapi,
                    // the device ID. the rest are coming from the dragger info file
                    slaveService = new SlaveService(API_AUTH_KEY, API_URI);
                    slaveData = new UpdateSlave()
                    {
                        IMEI = aquaDevice.IMEI,
                        DeviceID = aquaDevice.ID,
                        SlaveID = aquaSlave.SlaveID,
                        Name = aquaSlave.Name,
                        WellShape = aquaSlave.WellShape,
                        BoxTankWidth = aquaSlave.BoxTankWidth,
                        BoxTankLength = aquaSlave.BoxTankLength,
                        BoxTankHeight = aquaSlave.BoxTankHeight,
                        CylinderDiameter = aquaSlave.CylinderDiameter,
                        CylinderHeight = aquaSlave.CylinderHeight,
                        LevelMin = aquaSlave.LevelMin,
                        LevelMax = aquaSlave.LevelMax,
                        OverflowLevel = aquaSlave.OverflowLevel,
                        PumpStopLevel = aquaSlave.PumpStopLevel,
                        PumpStartAssistLevel = aquaSlave.PumpStartAssistLevel,
                        PumpStartDutyLevel = aquaSlave.PumpStartDutyLevel,
                        TargetFlowRate = aquaSlave.TargetFlowRate,
                        PumpRateSwitch = aquaSlave.PumpRateSwitch,
                        KWhScalingFactor = aquaSlave.KWhScalingFactor
                    };

                    // After a device create, slaveIdList is still empty, so the slave is always
                    // created.
                    if (slaveIdList.Contains(aquaSlave.SlaveID))
                    {
                        response = slaveService.Update(slaveData, out validationErrorCollection);
                        if (!response.IsSuccessStatusCode)
                        {
                            return response;
                        }
                    }
                    else
                    {
                        response = slaveService.Create(slaveData, out validationErrorCollection);
                        if (!response.IsSuccessStatusCode)
                        {
                            return response;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return response;
        }
        #endregion // Public Functions

        #region Helper Functions
        private void InitInformationFile()
        {
            // A failed decryption leaves this null, so the next Update tries to load the file
            // again.
            DeraggerInformation = null;
            try
            {
                DeraggerInformation = DeraggerInfo.DecryptInfoFile(EncryptionKey);
            }
            catch
            {
                throw;
            }

            // check if the encryption key is valid
            if (EncryptionKey == null)
            {
                throw new Exception("Invalid code.");
            }

        }
        #endregion // Helper Functions
    }
}

/*
 * Reads a configuration JSON file and splits it into tank, pump and device lists. For each pump it
 * also builds a dictionary of numeric settings, read from the deragger_settings object under the
 * key pump_id_<Id>. ProPumpProperties wraps one such dictionary, and ProDatabaseJson gathers
 * everything. IsValid is true only when all three lists are non-empty and every pump received a
 * settings entry. Any read, parse or lookup error propagates to the caller.
 */
using PrinoZa.ProJson.ProModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;

namespace PrinoZa.ProJson.Decode
{
    public class ProPumpProperties
    {
        public ProPumpProperties()
        {
            PropertyCollection = new Dictionary<string, double>();
        }

        public Dictionary<string, double> PropertyCollection { get; set; }
    }


    public class ProDatabaseJson
    {
        public ProDatabaseJson()
        {
            TankCollection = new List<Tank>();
            PumpCollection = new List<Pump>();
            DeviceCollection = new List<Device>();
            PumpPropertyCollection = new Dictionary<int, ProPumpProperties>();
            IsValid = false;
        }

        public Dictionary<int, ProPumpProperties> PumpPropertyCollection { get; set; }
        public List<Tank> TankCollection { get; set; }
        public List<Pump> PumpCollection { get; set; }
        public List<Device> DeviceCollection { get; set; }
        public bool IsValid { get; set; }
    }

    public class DecodeJson
    {
        public static ProDatabaseJson DecodeProJson(string jsonFileName)
        {
            ProDatabaseJson databaseJson = new ProDatabaseJson();
            try
            {
                string jsonText = File.ReadAllText(jsonFileName);
                JObject Response = JObject.Parse(jsonText);

                // A missing top-level key yields null here, and the ToString call then throws, so
                // all four sections are required.
                string tanks = Response["tanks"].ToString();
                string pumps = Response["pumps"].ToString();
                string devices = Response["devices"].ToString();

                JObject deragger_settings = JObject.Parse(Response["deragger_settings"].ToString());


                databaseJson.TankCollection = JsonConvert.DeserializeObject<List<Tank>>(tanks);
                databaseJson.PumpCollection = JsonConvert.DeserializeObject<List<Pump>>(pumps);
                databaseJson.DeviceCollection = JsonConvert.DeserializeObject<List<Device>>(devices);

                foreach (Pump pump in databaseJson.PumpCollection)
                {
                    //Pump[id] sequence id start from 1,2,3,4
                    ProPumpProperties pumpM = new ProPumpProperties();

                    string pumpId = "pump_id_" + pump.Id.ToString();
                    // If deragger_settings lacks the key, the indexer yields null and ToString
                    // throws. A pump without settings therefore aborts the decode rather than
                    // being skipped.
                    string pumps_ = deragger_settings[pumpId].ToString();
                    pumpM.PropertyCollection = JsonConvert.DeserializeObject<Dictionary<string, double>>(pumps_);
                    // Add throws on a repeated pump Id, so duplicate ids in the pumps array also
                    // abort the decode.
                    databaseJson.PumpPropertyCollection.Add(pump.Id, pumpM);
                }
                // Example: 2 tanks, 4 pumps, 3 devices and 4 settings entries give IsValid true.
                // An empty devices array leaves it false, but the decoded lists are still
                // returned.
                if (databaseJson.TankCollection.Count >= 1 && databaseJson.PumpCollection.Count >= 1 &&
                    databaseJson.DeviceCollection.Count >= 1 && databaseJson.PumpPropertyCollection.Count == databaseJson.PumpCollection.Count)
                {
                    databaseJson.IsValid = true;
                }
              
            }
            catch (Exception)
            {
                throw;
            }
            return databaseJson;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;


namespace PrinoZa.ConsoleServices
{
    /// <summary>
    /// Decoded reply to the console "ip" command, split into the pp1 and st0 link blocks. Each
    /// block has its own dictionary because both blocks use the same field keys.
    /// </summary>
    public class IXLANEX_IP_Info
    {
        /*
        //<---------------------------ST0 -------------------------------------------------------->
            st0: <UP,BROADCAST,RUNNING,MULTICAST,ETH>
            mac = 00:0C:29:75:76:6E
            ip = 192.168.203.129
            netmask = 255.255.255.0
            gateway = 192.168.203.2     <--- not present for osm
            dhcp = enabled
            nameserver = 192.168.203.2  <--- not present for osm
        //<---------------------------PP1 -------------------------------------------------------->
            pp1: <UP,POINTOPOINT,RUNNING,MULTICAST>
            mac = 00:0A:9F:73:EC:05
            ip = 172.23.2.111
            netmask = 255.255.255.224
            gateway = 172.23.2.97
            dhcp = enabled
            nameserver = 192.168.128.25
         */
         
        //Network ppLink
        public const string Network_ppLink = "pp1:";
        //Network stLink
        public const string Network_stLink = "st0:";
        //Network Mac      
        public const string Network_Mac = "mac";
        //Network Ip      
        public const string Network_Ip = "ip";
        //Network NetMask       
        public const string Network_NetMask = "netmask";
        //Network Gateway        
        public const string Network_Gateway = "gateway";
        //Network DHCP        
        public const string Network_DHCP = "dhcp";

        //pp1 Link Info
        public Dictionary<string, string> pp1InfoCollection { get; set; }
        public Dictionary<string, string> st0InfoCollection { get; set; }

        public bool ReadSuccess { get; set; }
        public string LastErrorString { get; set; }

        public IXLANEX_IP_Info()
        {
            InitLinkInfo();
            ReadSuccess = false;
            LastErrorString = string.Empty;
        }

        /// <summary>
        /// Each block needs its link-name key plus mac, ip, netmask, gateway and dhcp. Nameserver
        /// is not collected. Success therefore needs a gateway line in both blocks.
        /// </summary>
        private void InitLinkInfo()
        {
            pp1InfoCollection = new Dictionary<string, string>();
            st0InfoCollection = new Dictionary<string, string>();
            //pp1 Link Info
            pp1InfoCollection.Add(Network_ppLink, string.Empty);
            pp1InfoCollection.Add(Network_Mac, string.Empty);
            pp1InfoCollection.Add(Network_Ip, string.Empty);
            pp1InfoCollection.Add(Network_NetMask, string.Empty);
            pp1InfoCollection.Add(Network_Gateway, string.Empty);
            pp1InfoCollection.Add(Network_DHCP, string.Empty);
            //st0 Link Info
            st0InfoCollection.Add(Network_stLink, string.Empty);
            st0InfoCollection.Add(Network_Mac, string.Empty);
            st0InfoCollection.Add(Network_Ip, string.Empty);
            st0InfoCollection.Add(Network_NetMask, string.Empty);
            st0InfoCollection.Add(Network_Gateway, string.Empty);
            st0InfoCollection.Add(Network_DHCP, string.Empty);
        }

        /// <summary>
        /// Returns true only when both blocks give a counted line for all six keys. It never
        /// throws; any exception gives false.
        /// </summary>
        public bool DecodeIXLANEXString(string ipReplyStr)
        {
            bool OperationSuccessful = false;

            try
            {                
                //Separate the link blocks
                string[] stStrArray = ipReplyStr.Split(new string[] { Network_stLink }, StringSplitOptions.RemoveEmptyEntries);
                string stStr = string.Empty;
                string ppStr = string.Empty;

                if (stStrArray.Length == 2)
                {
                    // The split removed "st0:". It is put back so the link-name key can still
                    // match the header line.
                    stStr = "st0: " + stStrArray[1];

                    // Text must also come before "pp1:", such as the echoed command. A part that
                    // starts right at "pp1:" splits into one piece and leaves ppStr empty.
                    string[] ppStrArray = stStrArray[0].Split(new string[] { Network_ppLink }, StringSplitOptions.RemoveEmptyEntries);

                    if (ppStrArray.Length == 2)
                    {
                        ppStr = "pp1: " + ppStrArray[1];
                    }
                }



                // An empty block gives no lines, so its count stays zero and the whole decode
                // fails.
                string[] InputStrArray = ppStr.Split(new string[] {"\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                List<string> ppInfoKeysList = pp1InfoCollection.Keys.ToList<string>();
                //Find mac,ip,etc,etc for pp1
                int pp1FieldsDecoded = 0;
                // Substring matching means a short key such as "ip" counts for any line of the
                // block that contains those two letters.
                foreach (string KeyStr in ppInfoKeysList)
                {
                    foreach (string InputStr in InputStrArray)
                    {
                        //Check to see if the key exists
                        //Here are some sample ip info I need to parse out
                        
                        // <---------------------- PP1 --------------------->
                        // pp1: <UP,POINTOPOINT,RUNNING,MULTICAST>
                        // mac = 00:0A:9F:73:EC:05
                        // ip = 172.23.2.111
                        // netmask = 255.255.255.224
                        // gateway = 172.23.2.97
                        // dhcp = enabled
                        // nameserver = 192.168.128.25
                        if (InputStr.Contains(KeyStr))
                        {
                            pp1FieldsDecoded++;
                            // The text after the key, without the " = " separator, is the value:
                            // "  ip = <value>" and "ip = <value>" both store "<value>", and the
                            // "pp1: <UP,...>" header stores "<UP,...>".
                            string[] tempStrArray = InputStr.Split(new string[] { KeyStr }, 2, StringSplitOptions.None);
                            if (tempStrArray.Length == 2)
                            {
                                //Read new value
                                pp1InfoCollection[KeyStr] = tempStrArray[1].Trim().TrimStart('=').Trim();
                                //Move on to next
                                break;
                            }
                        }
                    }
                }


                InputStrArray = stStr.Split(new string[] {"\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                List<string> stInfoKeysList = st0InfoCollection.Keys.ToList<string>();
                //Find mac,ip,etc,etc for st0
                int st0FieldsDecoded = 0;
                foreach (string KeyStr in stInfoKeysList)
                {
                    foreach (string InputStr in InputStrArray)
                    {
                        //Check to see if the key exists
                        // <---------------------- ST0 --------------------->
                        // st0: <UP,BROADCAST,RUNNING,MULTICAST,ETH>
                        // mac = 00:0C:29:75:76:6E
                        // ip = 192.168.203.129
                        // netmask = 255.255.255.0
                        // gateway = 192.168.203.2
                        // dhcp = enabled
                        // nameserver = 192.168.203.2
                        if (InputStr.Contains(KeyStr))
                        {
                            st0FieldsDecoded++;
                            string[] tempStrArray = InputStr.Split(new string[] { KeyStr }, 2, StringSplitOptions.None);
                            if (tempStrArray.Length == 2)
                            {
                                //Read new value
                                st0InfoCollection[KeyStr] = tempStrArray[1].Trim().TrimStart('=').Trim();
                                //Move on to next
                                break;
                            }
                        }
                    }
                }                
                //Check how many fields were decoded
                if ((pp1FieldsDecoded == pp1InfoCollection.Count()) && (st0FieldsDecoded == st0InfoCollection.Count()))
                {
                    // Six counted lines per block.
                    OperationSuccessful = true;
                }


            }
            catch (Exception ex)
            {
                
            }
            // Still false if an exception was caught above.
            return OperationSuccessful;
        }
        
    }
}

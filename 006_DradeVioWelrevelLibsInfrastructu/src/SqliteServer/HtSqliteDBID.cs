using System;
using System.IO;

///////////////////////////////////////////////////////////////////////////////
//---------[ this file is for WELREVEL & photometer controler library ]--------//
/////////////////////////////////////////////////////////////////////////////// 
namespace DradeVio.Welrevel.Libs.Infrastructure.SqliteServer
{
    public class HtSqliteDBID
    {
        private readonly string dbid_Filepath;
        public HtSqliteDBID(string filename)
        {
            // The path is resolved once here and stays fixed for the lifetime of this object.
            dbid_Filepath = WelrevelConfigFilepath.GetQcDatabaseFilepath(filename);
        }


        /// <summary>
        /// generate new database id and save (json)
        /// </summary>
        public DataGUID SaveNewDBID()
        {
            try
            {
                //1. random generate dbid
                var dbid = DataGUID.Generate();
                SaveDatabaseId(dbid);
                return dbid;
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                // A failed save returns null instead of throwing, so GetDBID can return null as
                // well.
                return null;
            }
        }
        /// <summary>
        /// The first call creates and persists an id; later calls read the stored one back.
        /// </summary>
        public DataGUID GetDBID()
        {
            if (!File.Exists(dbid_Filepath))
            {
                return SaveNewDBID();
            }
            else
            {
                return ReadDatabaseId();
            }
        }




        /// <summary>
        /// save welrevel database ID to file
        /// </summary>
        private void SaveDatabaseId(DataGUID dbid)
        {
            //1. to json
            JsonSerializer<IDataGUIDDTO> jdata = new JsonSerializer<IDataGUIDDTO>();
            string jsonStr = jdata.Serialize(dbid.ToDTO());

            //2. save to file
            WelrevelDataFileWriter fileWriter = new WelrevelDataFileWriter();
            fileWriter.Write(dbid_Filepath, jsonStr); 
        }

        /// <summary>
        /// read dbid from file
        /// </summary>
        private DataGUID ReadDatabaseId()
        {
            //1. read from file
            WelrevelDataFileReader fileReader = new WelrevelDataFileReader();
            string jsonStr = fileReader.Read(dbid_Filepath);

            //2. json data deserialize
            JsonSerializer<IDataGUIDDTO> jdata = new JsonSerializer<IDataGUIDDTO>();
            IDataGUIDDTO dbid = jdata.Deserialize(jsonStr);
            return DataGUID.FromDTO(dbid);
        }


    } // end of class HtSqliteDBID
}

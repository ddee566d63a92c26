namespace DradeVio.Welrevel.Libs.Nx.Resources
{
    /// <summary>
    /// SQL statements, parameter names and the default account of the user authentication
    /// database (table Users in Users.db). Values are always passed as parameters.
    /// </summary>
    public static class ResourceManager
    {
        /// <summary>
        /// Account created with the database; its password is its name.
        /// </summary>
        public const string DefaultAccount = "Administrator";

        /// <summary>
        /// Stored adauth value of a user who signs in through Active Directory.
        /// </summary>
        public const string enABUseAdAuthFlg = "1";

        /// <summary>
        /// Format of the stored times.
        /// </summary>
        public const string SqlFormat_Time = "yyyy-MM-dd HH:mm:ss";

        #region Table

        public const string CreateUsersTableSQL = "CREATE TABLE Users (";
        public const string CreateUsersTableSQL_2 = "[id] INTEGER PRIMARY KEY AUTOINCREMENT, ";
        public const string CreateUsersTableSQL_3 = "[username] TEXT NOT NULL UNIQUE, ";
        public const string CreateUsersTableSQL_4 = "[password] TEXT NOT NULL, ";
        public const string CreateUsersTableSQL_5 = "[adauth] INTEGER NOT NULL, ";
        public const string CreateUsersTableSQL_6 = "[modified_at] TEXT, ";
        public const string CreateUsersTableSQL_7 = "[created_at] TEXT, ";
        public const string CreateUsersTableSQL_8 = "[logon_at] TEXT);";

        #endregion

        #region Statements

        public const string SelectUsersSQL = "SELECT * FROM Users";
        public const string FindUsersHeaderSQL = "SELECT * FROM Users";
        public const string FindUsersByIdSQL = "WHERE username = @username";
        public const string FindUsersByIdAndPasswordSQL = "WHERE username = @username AND password = @password";

        public const string InsertUsersHeaderSQL = "INSERT INTO Users";
        public const string InsertUsersSQL = "(username, password, adauth, modified_at, created_at, logon_at)";
        public const string InsertUsersSQL_2 = "VALUES";
        public const string InsertUsersSQL_3 = "(@insert_username, @insert_password, @adauth, @modified_at, @created_at, @logon_at)";

        public const string UpdateUsersHeaderSQL = "UPDATE Users";
        public const string UpdateUsersSQL_with_password = "SET password = @password, adauth = @update_adauth, modified_at = @update_modified_at";
        public const string UpdateUsersSQL_without_password = "SET adauth = @update_adauth, modified_at = @update_modified_at";

        public const string DeleteUsersHeaderSQL = "DELETE FROM Users";
        public const string DeleteUsersSQL = "WHERE username = @username";

        #endregion

        #region Parameter and column names

        public const string SqlName_Username = "@username";
        public const string SqlName_Password = "@password";
        public const string SqlName_InsertUsername = "@insert_username";
        public const string SqlName_InsertPassword = "@insert_password";
        public const string SqlName_ModifiedAt = "@modified_at";
        public const string SqlName_CreatedAt = "@created_at";
        public const string SqlName_LogonAt = "@logon_at";
        public const string SqlName_UpdateAdAuth = "@update_adauth";
        public const string SqlName_UpdateModifiedAt = "@update_modified_at";

        /// <summary>
        /// Both the insert parameter and the column read back by GetUseADAuthAuthRecord.
        /// </summary>
        public const string SqlName_AdAuth = "adauth";

        #endregion
    }
}

/*
 * Stores game progress and inventory in a local SQLite file, with one connection, one command
 * object and one reader shared by every query. Awake builds the file URI, opens the connection and
 * runs the two table initialisers in order. Those initialisers create the command that every
 * public method reuses, so no query works before Awake has finished. Each public method sets the
 * shared command text, reopens the connection and runs, and OnDestroy releases the reader, command
 * and connection in that order.
 */
using System.Collections;
using UnityEngine;
using System.Data;
using System;
using Mono.Data.SqliteClient;
using System.Text;
namespace SQLiter
{
    public class SQLiteTT : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so it points at the most recently woken instance.
        /// </summary>
        public static SQLiteTT Instance;

        private static string _sqlDBLocation = string.Empty;

        public bool DebugMode = false;

        private const string SQL_TABLE_NAME = "OPINFO";
        private const string SQL_TABLE_NAME_INVENTORY = "infos_inventory";

        private const string COL_NAME = "name";
        private const string COL_LEVEL = "level";
        private const string COL_SCENE = "scene";
        private const string COL_VALUE = "value";
        private const string COL_USETIM = "times";

        /// <summary>
        /// Appending GameManager.GameID gives each game ID its own database file.
        /// </summary>
        private string SQL_DB_NAME = "infoBD"+GameManager.GameID;

        /// <summary>
        /// Every query overwrites the command's text in turn, so a reader left open from one query
        /// shares its command with the next statement.
        /// </summary>
        private IDbConnection _connection;
        private IDbCommand _command;
        private IDataReader _reader;

        private string _sqlString;

        /// <summary>
        /// Shared by both initialisers and never reset, so if OPINFO was missing, infos_inventory
        /// is also dropped and recreated on the same run.
        /// </summary>
        private bool _createNewTavle = false;

        void Awake()
        {
            if (DebugMode)
            {
                Debug.Log("--- Awake ---");
            }

			// Release builds keep the file under the platform's persistent data folder.
			_sqlDBLocation = "URI=file:" + Application.persistentDataPath + "/" + SQL_DB_NAME + ".db";

            if (DebugMode)
            {
                // In debug mode the path is relative to the process working directory instead.
                _sqlDBLocation = "URI=file:" + SQL_DB_NAME + ".db";
            }

            Debug.Log(_sqlDBLocation);

            Instance = this;
            
            _connection = new SqliteConnection(_sqlDBLocation);

            // Both initialisers must run here, because _command does not exist until they do.
            SQLiteInit();
            SQLiteInit_Inventory();

        }

        void Start()
        {
            // Keeps the database object alive across scene loads, so the connection stays open
            // until the object is destroyed.
            DontDestroyOnLoad(gameObject);

		}

        void Test()
        {
			if (DebugMode)
			{
				Debug.Log("--- Test Invoked ---");
			}

			// The query is queued through LoomManager.Loom to run on Unity's main thread, not run
			// directly.
			LoomManager.Loom.QueueOnMainThread(() =>
			{
				
				GetAllPlayers();
			});
        }

        private static string Escape(string text)
        {
            // Doubles single quotes so text can sit inside a quoted SQL literal; null becomes an
            // empty string.
            return text == null ? string.Empty : text.Replace("'", "''");
        }

        #region Public Members

        public void SetValue(string name, string value)
        {
            // Only changes an existing row with this name and never inserts one. Because value is
            // UNIQUE, OR REPLACE deletes any other row that already holds the new value.
            print("UPDATE OR REPLACE " + SQL_TABLE_NAME + " SET" + " value='" + Escape(value) + "' WHERE" + " name='" + Escape(name) + "'");
            ExecuteNonQuery("UPDATE OR REPLACE " + SQL_TABLE_NAME + " SET" + " value='" + Escape(value) + "' WHERE" + " name='" + Escape(name) + "'");
        }
        /// <summary>
        /// DB里没有就返回-1
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetValue(string name)
        {
            // This "-1" is returned when no row matches the name.
            string value = "-1";
            _connection.Open();
            _command.CommandText = "SELECT "+COL_VALUE + " FROM " + SQL_TABLE_NAME + " WHERE" + " name='" + Escape(name) + "'";
            _reader = _command.ExecuteReader();
            if (_reader.Read())
            {
                // Column 0 is the value column, the only one selected.
                value = _reader.GetString(0);
            }
            else
            {
                if(DebugMode)
                Debug.Log("QueryInt - nothing to read...");
            }
            _reader.Close();

            return value;
        }

        
        public void AddData(string name, int level,int scene, string value)
        {
			// OPINFO has UNIQUE name and value columns, so INSERT OR REPLACE removes any existing
			// row that matches either the name or the value before inserting.
			_sqlString = "INSERT OR REPLACE INTO " + SQL_TABLE_NAME + " (" + COL_NAME + "," + COL_LEVEL + "," + COL_SCENE + "," + COL_VALUE + ") " +
				"VALUES ('" + Escape(name) + "'," + level + "," + scene + ",'" + Escape(value) + "');";

            if (DebugMode)
            {
				Debug.Log(_sqlString);
            }

            ExecuteNonQuery(_sqlString);
        }

        /// <summary>
        /// 获取库存物品个数
        /// </summary>
        /// <param name="nameKey"></param>
        /// <returns></returns>
        public int GetItemCount(string nameKey)
        {
            
            int itemNumber = 0;
            _connection.Open();
            // Rows are limited to the current level, and column 2 of SELECT * is times, given the
            // schema name, level, times. A missing row gives 0.
            _command.CommandText = "SELECT *" + " FROM " + SQL_TABLE_NAME_INVENTORY + " WHERE" + " name='" + Escape(nameKey) + "' AND "+COL_LEVEL+"='"+GameManager.cur_level+"'";
            _reader = _command.ExecuteReader();
            if (_reader.Read())
            {
                int ret = _reader.GetInt32(2);
                _reader.Close();
                return ret;
                
            }
            else
            {
                print("meiyou");
            }
            _reader.Close();

            return 0;
        }

        /// <summary>
        /// 使用库存
        /// </summary>
        /// <param name="nameKey"></param>
        /// <returns></returns>
        public bool UseItem(string nameKey)
        {
            // Stays 0 unless a decrement leaves uses remaining. Example: times 3 is updated to 2
            // and returns false; times 1 deletes the row and returns true.
            int useTimes = 0;
            _connection.Open();
            _command.CommandText = "SELECT *" + " FROM " + SQL_TABLE_NAME_INVENTORY + " WHERE" + " name='" + Escape(nameKey) + "' AND "+COL_LEVEL+"='"+GameManager.cur_level+"'";
            _reader = _command.ExecuteReader();
            if (_reader.Read())
            {
                int ret = _reader.GetInt32(2);
                if (ret > 1)
                {
                    useTimes = ret - 1;
                    ExecuteNonQuery("UPDATE OR REPLACE " + SQL_TABLE_NAME_INVENTORY + " SET" + " times='" + useTimes + "' WHERE" + " name='" + Escape(nameKey) + "' AND "+COL_LEVEL+"='"+GameManager.cur_level+"'");
                }
                else
                {
                    // Deletes by name alone, whatever the level.
                    DeleteInfo(nameKey);
                }
            }
            else
            {
                if (DebugMode)
                    Debug.Log("QueryInt - nothing to read...");
            }
            _reader.Close();
            // Returns true when the row was removed or no row was found, and false when uses
            // remain.
            if (useTimes == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除某个item
        /// </summary>
        /// <param name="nameKey"></param>
        public void DeleteInfo(string nameKey)
        {
            // Matches only on name. Since name is UNIQUE in this table, at most one row goes.
            ExecuteNonQuery("DELETE FROM "+SQL_TABLE_NAME_INVENTORY+" WHERE"+" name='"+Escape(nameKey)+"'");
        }

        /// <summary>
        /// 库存里放item
        /// </summary>
        /// <param name="name"></param>
        /// <param name="level"></param>
        public void Add_inventoryItem(string name, int level, int times)
        {
            // Because name is UNIQUE, adding a name that already exists replaces that row, even if
            // it belongs to another level.
            _sqlString = "INSERT OR REPLACE INTO " + SQL_TABLE_NAME_INVENTORY + " (" + COL_NAME + "," + COL_LEVEL + "," + COL_USETIM +") " +
                "VALUES ('" + Escape(name) + "'," + level + "," + times + ");";

            if (DebugMode)
            {
                Debug.Log(_sqlString);
            }

            ExecuteNonQuery(_sqlString);
        }

        public void DeleteInfo(string nameKey,string column)
        {
            // Only the level and scene column names act; any other column string does nothing.
            // nameKey is the value compared in that column.
            switch (column)
            { 
                case COL_LEVEL:
                    ExecuteNonQuery("DELETE FROM " + SQL_TABLE_NAME + " WHERE" + " "+COL_LEVEL+"='" + Escape(nameKey) + "'");
                    break;
                case COL_SCENE:
                    ExecuteNonQuery("DELETE FROM " + SQL_TABLE_NAME + " WHERE" + " "+COL_SCENE+"='" + Escape(nameKey) + "'");
                    break;
            }
        }
        #endregion

        void OnDestroy()
        {
            // Releases the database objects when this object is destroyed, which DontDestroyOnLoad
            // defers past scene changes.
            SQLiteClose();
        }

        #region Table OPINFO

        /// <summary>
        /// Initializes the database.
        /// </summary>
        private void SQLiteInit()
        {
            // This command is replaced when SQLiteInit_Inventory creates its own.
            _command = _connection.CreateCommand();

            _connection.Open();

            // WAL journaling is set for the database file, and the query after it reads the mode
            // back only to log it.
            _command.CommandText = "PRAGMA journal_mode = WAL;";
            _command.ExecuteNonQuery();
            //when u get error (inside Reader.Read ()) you should add  PRAGMA journal_mode = OFF;  line right after you create the connection object.
            _command.CommandText = "PRAGMA journal_mode";
            _reader = _command.ExecuteReader();

            if (DebugMode)
            {
                if (_reader.Read())
                {
                    Debug.Log("SQLiter - WAL value is: " + _reader.GetString(0));
                }
            }
            _reader.Close();

            // synchronous applies to the connection, so the OFF later set by SQLiteInit_Inventory
            // on the same connection is the value that stays.
            _command.CommandText = "PRAGMA synchronous = ON";
            _command.ExecuteNonQuery();
            //see all sqlite3 settings
            _command.CommandText = "PRAGMA synchronous";
            _reader = _command.ExecuteReader();

            if (DebugMode)
            {
                if (_reader.Read())
                {
                    Debug.Log("SQLiter - synchronous value is: " + _reader.GetInt32(0));
                }
            }
            _reader.Close();

            // Checks sqlite_master for the table; if no row comes back, the flag is set.
            _command.CommandText = "SELECT name FROM sqlite_master WHERE name='" + SQL_TABLE_NAME + "'";
            _reader = _command.ExecuteReader();

            if (!_reader.Read())
            {
                Debug.Log("SQLiter - Could not find SQLite table " + SQL_TABLE_NAME);
                _createNewTavle = true;
            }

            _reader.Close();

            if (_createNewTavle)
            {
                Debug.Log("SQLiter - Creating new SQLite table " + SQL_TABLE_NAME);
                // Dropping first ensures CREATE builds the table with the schema below.
                _command.CommandText = "DROP TABLE IF EXISTS " + SQL_TABLE_NAME;
                _command.ExecuteNonQuery();

                // name and value are both UNIQUE, which drives the replace behaviour of AddData
                // and SetValue.
                _sqlString = "CREATE TABLE IF NOT EXISTS " + SQL_TABLE_NAME + " (name TEXT UNIQUE, level INTEGER, scene INTEGER, value TEXT UNIQUE)";   //int OR INTEGER TEXT OR VARCHAR(255)
                _command.CommandText = _sqlString;
                _command.ExecuteNonQuery();
            }
            else
            {
                if (DebugMode)
                    Debug.Log("SQLiter - SQLite table " + SQL_TABLE_NAME + " was found");
            }
        }

        #endregion

        #region Table infos_inventory


        /// <summary>
        /// Initializes the SQLite db
        /// </summary>
        private void SQLiteInit_Inventory()
        {
            Debug.Log("SQLiter - Opening SQLite Connection");

            // From here on, every method uses this command.
            _command = _connection.CreateCommand();

            _connection.Open();

            _command.CommandText = "PRAGMA journal_mode = WAL;";
            _command.ExecuteNonQuery();
            //when u get error (inside Reader.Read ()) you should add  PRAGMA journal_mode = OFF;  line right after you create the connection object.
            _command.CommandText = "PRAGMA journal_mode";
            _reader = _command.ExecuteReader();

            if (DebugMode)
            {
                if (_reader.Read())
                {
                    Debug.Log("SQLiter - WAL value is: " + _reader.GetString(0));
                }
            }
            _reader.Close();

            _command.CommandText = "PRAGMA synchronous = OFF";
            _command.ExecuteNonQuery();
            //see all sqlite3 settings
            _command.CommandText = "PRAGMA synchronous";
            _reader = _command.ExecuteReader();

            if (DebugMode)
            {
                if (_reader.Read())
                {
                    Debug.Log("SQLiter - synchronous value is: " + _reader.GetInt32(0));
                }
            }
            _reader.Close();


            _command.CommandText = "SELECT name FROM sqlite_master WHERE name='" + SQL_TABLE_NAME_INVENTORY + "'";
            _reader = _command.ExecuteReader();

            if (!_reader.Read())
            {
                Debug.Log("SQLiter - Could not find SQLite table " + SQL_TABLE_NAME_INVENTORY);
                // The flag may already be true from SQLiteInit, in which case this table is
                // rebuilt even though it was found.
                _createNewTavle = true;
            }

            _reader.Close();

            if (_createNewTavle)
            {
                Debug.Log("SQLiter - Creating new SQLite table " + SQL_TABLE_NAME_INVENTORY);
                _command.CommandText = "DROP TABLE IF EXISTS " + SQL_TABLE_NAME_INVENTORY;
                _command.ExecuteNonQuery();

                // One row per item name, holding the level it belongs to and the remaining use
                // count.
                _sqlString = "CREATE TABLE IF NOT EXISTS " + SQL_TABLE_NAME_INVENTORY + " (name TEXT UNIQUE, level INTEGER, times INTEGER)";   //int OR INTEGER TEXT OR VARCHAR(255)
                _command.CommandText = _sqlString;
                _command.ExecuteNonQuery();
            }
            else
            {
                if (DebugMode)
                    Debug.Log("SQLiter - SQLite table " + SQL_TABLE_NAME_INVENTORY + " was found");
            }
        }


        public ArrayList GetAllInventory()
        {
            ArrayList names = new ArrayList();
			_connection.Open();
			// Lists only the item names, from column 0, for GameManager.cur_level.
			_command.CommandText = "SELECT * FROM " + SQL_TABLE_NAME_INVENTORY + " WHERE "+COL_LEVEL+"='"+GameManager.cur_level+"'";
			_reader = _command.ExecuteReader();

			while (_reader.Read())
			{
				names.Add(_reader.GetString(0));
			}
			_reader.Close();
            return names;
        }


        //delete all about the level
        public void DeleteAllTableInfo(int level)
        {

            // Clears one level's rows in both tables. Level is compared as quoted text, like the
            // other level filters here.
            ExecuteNonQuery("DELETE FROM " + SQL_TABLE_NAME + " WHERE" + " " + COL_LEVEL + "='" + level + "'");
            ExecuteNonQuery("DELETE FROM " + SQL_TABLE_NAME_INVENTORY + " WHERE" + " " + COL_LEVEL + "='" + level + "'");

        }

        public void DeleteAll()
        {
            // Empties both tables but keeps their schemas.
            ExecuteNonQuery("DELETE FROM " + SQL_TABLE_NAME_INVENTORY);

            ExecuteNonQuery("DELETE FROM " + SQL_TABLE_NAME);
        }

        #endregion

        /// <summary>
        /// Gets the name the value of all players.
        /// </summary>
        public void GetAllPlayers()
        {
            StringBuilder sb = new StringBuilder();
            _connection.Open();
            _command.CommandText = "SELECT * FROM " + SQL_TABLE_NAME;
            _reader = _command.ExecuteReader();

            while (_reader.Read())
            {
                // The builder is cleared on each row, so it only ever holds the current row, which
                // is logged only in debug mode.
                sb.Length = 0;
                // Column order follows the OPINFO schema: name, level, scene, value.
                sb.Append(_reader.GetString(0)).Append(" ");
                sb.Append(_reader.GetInt32(1)).Append(" ");
                sb.Append(_reader.GetInt32(2)).Append(" ");
                sb.Append(_reader.GetString(3)).Append(" ");
                sb.AppendLine();
                if (DebugMode)
                {
                    Debug.Log(sb.ToString());
                }
            }
            _reader.Close();
        }

        public void ExecuteNonQuery(string commandText)
        {
            // Opens the connection before each statement, so callers need not open it themselves.
            _connection.Open();
            _command.CommandText = commandText;
            _command.ExecuteNonQuery();
        }

        void SQLiteClose()
        {
            // Each object is released only if it exists and is still open, then set to null.
            if (_reader != null && !_reader.IsClosed)
                _reader.Close();
            _reader = null;

            if (_command != null)
                _command.Dispose();
            _command = null;

            if (_connection != null && _connection.State != ConnectionState.Closed)
                _connection.Close();
            _connection = null;
        }
    }
}

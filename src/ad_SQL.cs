/*
 * Lazily creates one GameObject named "SQL" carrying a SQLiteTT component and caches it in a
 * static field for shared access.
 */
using Mono.Data.SqliteClient;
using UnityEngine;
using SQLiter;

public class ad_SQL : MonoBehaviour {
    public static SQLiteTT instance = null;

    void Start() {

    }
    public static SQLiteTT GetInstance() {
        if (instance == null) {
            GameObject game = new GameObject();
            game.name = "SQL";
            instance = game.AddComponent(typeof(SQLiteTT)) as SQLiteTT;
        }
        return instance;
    }
}

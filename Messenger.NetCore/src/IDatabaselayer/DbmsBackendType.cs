/*
 * Lists the database backends; Sqlite and SQLite are aliases that share SqLiteEfCore's underlying
 * value 0.
 */
namespace Messenger.IDatabaselayer
{
    public enum DbmsBackendType
    {
        SqLiteEfCore,
        MySql,
        SqlServer,
        Oracle,
        SqlServerLocalDb,
        Sqlite = SqLiteEfCore,
        SQLite = SqLiteEfCore,
    }
}

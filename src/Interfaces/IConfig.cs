/*
 * Declares a contract for supplying the database file path as a string.
 */
namespace CatalogoRalleLix.Interfaces
{
    public interface IConfig
    {
        string GetDatabasePath();
    }
}

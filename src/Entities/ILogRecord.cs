/*
 * Contract for records whose Add, Update and Save calls each take a username.
 */
namespace DataAccess.Entities
{
    public interface ILogRecord
    {
        void Add(string username);
        void Update(string username);
        void Save(string username);

    }
}

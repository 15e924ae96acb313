/*
 * Every model here exposes a string Id, which the constructors set from NewId.Create.
 */
namespace BranchTest
{
    public interface IEntity
    {
        string Id { get; }
    }
}

/*
 * Two access roles, with explicit numeric values 0 and 1.
 */
namespace RenlaRix.Data
{
    public enum Role
    {
        User = 0,
        Admin = 1
    }
}

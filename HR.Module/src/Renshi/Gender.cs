/*
 * Employee gender; Male is 0, so an unset Gender field reads as Male.
 */
namespace HR.Module.Renshi
{
    public enum Gender { Male, Female }
}

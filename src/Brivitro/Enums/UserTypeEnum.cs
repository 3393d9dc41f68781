namespace Brivitro.Enums
{
    /// <summary>
    /// Who made a relation or key: the user in the editor, or the DBMS it was read from; kept in the
    /// repository's source column.
    /// </summary>
    public class UserTypeEnum
    {
        public enum UserType { USER, DBMS };

        public static UserType? ObjectToType(object userType)
        {
            switch (userType as string)
            {
                case "USER": return UserType.USER;
                case "DBMS": return UserType.DBMS;
            }
            return null;
        }
    }
}

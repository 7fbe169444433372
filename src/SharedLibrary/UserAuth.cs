namespace SharedLibrary
{
    /// <summary>
    /// The signed-in user. deptID is the user's department; every service call and the edit
    /// check of the screens read it.
    /// </summary>
    public static class UserAuth
    {
        public static int? deptID;
    }
}

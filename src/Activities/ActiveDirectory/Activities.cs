namespace AutoMate.Plugins.ActiveDirectory.Activities.ActiveDirectory
{
    // The activities that the editors present; the host runs them, so they only need to exist.

    public class CreateUserActivity
    {
    }

    public class CreateGroupActivity
    {
    }

    public class CreateObjectActivity
    {
    }

    public class DeleteObjectActivity
    {
    }

    public class GetObjectPropertyActivity
    {
    }

    public class ListObjectPathActivity
    {
    }

    public class ModifyGroupActivity
    {
    }

    public class ModifyUserActivity
    {
    }

    public class MoveObjectActivity
    {
    }

    public class ObjectExistActivity
    {
    }

    public class RenameObjectActivity
    {
    }

    public class SetObjectPropertyActivity
    {
    }
}

/*
 * Exercises the file-backed group engine against a fresh temporary groups directory, where each
 * group is a plain file of user names, one per line. The configured golden user is expected to
 * belong to every group and cannot be removed. xUnit builds a new instance for each test, so each
 * test gets its own directory from the constructor, and Dispose deletes it recursively.
 */
using Microsoft.Extensions.Options;
using MiriLor.ZendazaSystem.Configuration;
using MiriLor.ZendazaSystem.Security;

namespace BackEnd.Tests.Libraries;

public sealed class FileGroupPermissionEngineTests : IDisposable
{
    private readonly string _directory = Directory.CreateTempSubdirectory("groups").FullName;
    private readonly FileGroupPermissionEngine _groups;

    public FileGroupPermissionEngineTests()
    {
        _groups = new FileGroupPermissionEngine(Options.Create(
            new ZendazaSecurityOptions { GroupsDirectoryPath = _directory, GoldenUser = "golden" }));
    }

    public void Dispose() => Directory.Delete(_directory, true);

    [Fact]
    public void MembershipFollowsTheGroupFile()
    {
        _groups.AddUserToGroup("alice", "sys_admins");

        // Lookup is expected to ignore case, so ALICE matches the stored alice.
        Assert.True(_groups.IsInGroup("ALICE", "sys_admins"));
        Assert.False(_groups.IsInGroup("bob", "sys_admins"));
        // Adding to a group that has no file creates the file with the golden user first and the
        // new member after it.
        Assert.Equal(["golden", "alice"], File.ReadAllLines(Path.Combine(_directory, "sys_admins")));

        _groups.RemoveUserFromGroup("alice", "sys_admins");
        Assert.False(_groups.IsInGroup("alice", "sys_admins"));
    }

    [Fact]
    public void GoldenUserIsInEveryGroupAndCannotBeRemoved()
    {
        Assert.True(_groups.IsInGroup("Golden", "zendaza_admins"));
        Assert.Throws<InvalidOperationException>(() => _groups.RemoveUserFromGroup("golden", "zendaza_admins"));
        // Removing mulisu also throws, even though mulisu was never added in this test.
        Assert.Throws<InvalidOperationException>(() => _groups.RemoveUserFromGroup("mulisu", "zendaza_admins"));
    }

    [Fact]
    public void GroupNameCannotLeaveTheGroupsDirectory()
    {
        Assert.Throws<ArgumentException>(() => _groups.IsInGroup("alice", "../escaped"));
        Assert.Throws<ArgumentException>(() => _groups.AddUserToGroup("alice", "/tmp/escaped"));
        // Neither refused call may leave a file in the parent of the temporary directory.
        Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(_directory)!, "escaped")));
    }
}

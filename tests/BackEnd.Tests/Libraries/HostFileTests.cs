/*
 * Checks two host-wide files that live at fixed paths: the contract database list and the INI
 * configuration. Each test wraps its writes in a RestoreFile, so the host ends as it began. The
 * shared host collection keeps these tests from running at the same time as other tests that touch
 * the same paths.
 */
using MiriLor.DatabaseORM.Utilities;
using MiriLor.ZendazaSystem;
using MiriLor.ZendazaSystem.Configuration;
using MiriLor.ZendazaSystem.Info;
using MiriLor.ZendazaSystem.Services;

namespace BackEnd.Tests.Libraries;

/// <summary>The site contract list and the INI file live at fixed host paths; each test puts back what it found.</summary>
[Collection("host")]
public class HostFileTests
{
    [Fact]
    public void ContractListRoundTripsAndRefusesBadEntries()
    {
        using var restore = new RestoreFile(DatabaseInformation.ContractListPath);
        List<ContractDatabase> list =
        [
            new() { Database = "10014A", Name = "Company A" },
            new() { Database = "10014B", Name = "Company B, second" }
        ];

        DatabaseInformation.SaveContractDatabases(list);

        Assert.Equal(list, DatabaseInformation.GetContractDatabases());
        // The contract number is expected to be 10014, the prefix shared by both saved database
        // names.
        Assert.Equal("10014", ContractInformation.GetContractNumber());

        // Each of these saves is refused: a five-character name, a display name containing a tab,
        // and 10014A repeated in lower case.
        Assert.Throws<ArgumentException>(() => DatabaseInformation.SaveContractDatabases([new() { Database = "1001A", Name = "x" }]));
        Assert.Throws<ArgumentException>(() => DatabaseInformation.SaveContractDatabases([new() { Database = "10014C", Name = "a\tb" }]));
        Assert.Throws<ArgumentException>(() => DatabaseInformation.SaveContractDatabases([.. list, new() { Database = "10014a", Name = "again" }]));
        // After the refused saves, the file still holds the list saved earlier.
        Assert.Equal(list, DatabaseInformation.GetContractDatabases());
    }

    [Fact]
    public async Task SessionReaperSectionIsWrittenIntoTheExistingIni()
    {
        var ini = ZendazaSystemConstants.INI_CONFIG_PATH;
        using var restore = new RestoreFile(ini);
        Directory.CreateDirectory(Path.GetDirectoryName(ini)!);
        // The file starts with a stale hours value inside a section that sits between two other
        // sections, so the save must rewrite that section in place.
        File.WriteAllLines(ini, ["[Database]", "Host=localhost", "", "[SessionReaper]", "HardSessionCap_Hours=1", "", "[Other]", "Kept=yes"]);

        await new SystemConfigService().SaveSessionReaperOptionsAsync(new SessionReaperOptions
        {
            HardSessionCap_Enabled = true,
            HardSessionCap_Hours = 12,
            HeartBeat_GracePeriod_Seconds = 30
        });

        var lines = File.ReadAllLines(ini);
        // The section runs from its header up to the next header; the surrounding sections must
        // come back unchanged, and the section must contain a comment line starting with "; ".
        var section = lines.SkipWhile(l => l != "[SessionReaper]").TakeWhile(l => l != "[Other]").ToList();
        Assert.Equal(["[Database]", "Host=localhost"], lines.Take(2));
        Assert.Equal(["[Other]", "Kept=yes"], lines.TakeLast(2));
        Assert.Single(section, "HardSessionCap_Hours=12");
        Assert.Contains("HardSessionCap_Enabled=true", section);
        Assert.Contains("HeartBeat_GracePeriod_Seconds=30", section);
        Assert.Contains(section, l => l.StartsWith("; "));
    }

    /// <summary>Puts a host file back as it was (or removes it) when disposed.</summary>
    internal sealed class RestoreFile(string path) : IDisposable
    {
        /// <summary>
        /// The snapshot is read when the object is constructed, before the test writes anything;
        /// null records that the file was absent, and Dispose then deletes it.
        /// </summary>
        private readonly byte[]? _original = File.Exists(path) ? File.ReadAllBytes(path) : null;

        public void Dispose()
        {
            if (_original == null) File.Delete(path);
            else File.WriteAllBytes(path, _original);
        }
    }
}

using System.Text.RegularExpressions;

namespace MiriLor.DatabaseORM.Utilities;

/// <summary>
/// The site's contract databases, kept in the site contract list: one line per database, its name
/// (contract number and letter, e.g. 10014A), a tab, then its display name.
/// </summary>
public static class DatabaseInformation
{
    public const string ContractListPath = "/usr/local/mulidata/site/contract_list";

    private static readonly Regex DatabaseName = new(@"^\d{5}[A-Za-z]$");

    /// <summary>The listed databases in file order; none when the list does not exist.</summary>
    public static IReadOnlyList<ContractDatabase> GetContractDatabases()
    {
        if (!File.Exists(ContractListPath))
            return [];

        return File.ReadAllLines(ContractListPath)
            .Where(line => !string.IsNullOrWhiteSpace(line))
            .Select(line => line.Split('\t', 2))
            .Select(parts => new ContractDatabase { Database = parts[0].Trim(), Name = parts.Length > 1 ? parts[1] : string.Empty })
            .ToList();
    }

    /// <summary>
    /// Replaces the list. A malformed or repeated database name, or a display name holding a tab or
    /// line break, throws ArgumentException and leaves the file as it was.
    /// </summary>
    public static void SaveContractDatabases(IEnumerable<ContractDatabase> databases)
    {
        var list = databases.ToList();
        var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var database in list)
        {
            if (!DatabaseName.IsMatch(database.Database ?? string.Empty))
                throw new ArgumentException($"\"{database.Database}\" is not a contract database name: a five-digit contract number and a letter, e.g. 10014A.");
            if ((database.Name ?? string.Empty).IndexOfAny(['\t', '\r', '\n']) >= 0)
                throw new ArgumentException($"The name of {database.Database} may not hold a tab or a line break.");
            if (!seen.Add(database.Database!))
                throw new ArgumentException($"{database.Database} is listed more than once.");
        }

        Directory.CreateDirectory(Path.GetDirectoryName(ContractListPath)!);
        File.WriteAllLines(ContractListPath, list.Select(d => $"{d.Database}\t{d.Name}"));
    }
}

/*
 * Copies each of the contract's databases, its code and its display name, into a
 * ContractDatabaseInfo record and passes the list as InitialDatabases to the WebAssembly
 * ContractDatabaseEditor.
 */
using DradaRex.WebUI.Client.Components;
using DradaRex.WebUI.Contracts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MiriLor.DatabaseORM.Utilities;
using MiriLor.ZendazaSystem.Security;

namespace DradaRex.WebUI.Components.Pages.SystemManagement;

/// <summary>The contract's database list (rename, remove, add), for zendaza_admins.</summary>
public class ContractDatabaseManagement : ComponentBase
{
    private List<ContractDatabaseInfo>? _databases;

    /// <summary>
    /// Reads synchronously from DatabaseInformation; a contract with no databases gives an empty
    /// list, which is not null, so the editor still renders.
    /// </summary>
    protected override void OnInitialized()
    {
        _databases = DatabaseInformation.GetContractDatabases()
            .Select(d => new ContractDatabaseInfo { Database = d.Database, Name = d.Name })
            .ToList();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder) =>
        ManagementSection.Render<ContractDatabaseEditor>(builder, UserGroups.ZendazaAdmin, "InitialDatabases", _databases);
}

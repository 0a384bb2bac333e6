/*
 * Returns the contract number, which is the first five characters of the first line of the site
 * contract list, or an empty string with a console warning when that file is missing.
 */
using MiriLor.ZendazaSystem.Interfaces;
using MiriLor.ZendazaSystem.Security;

namespace MiriLor.ZendazaSystem.Info
{
    public static class ContractInformation
    {
        public static string GetContractNumber()
        {
            var contractPath = "/usr/local/mulidata/site/contract_list";

            if (!File.Exists(contractPath))
            {
                Console.WriteLine("[WARN]: Contract List doesn't exist or can't be read.");
                return string.Empty;
            }

            return File.ReadAllLines(contractPath)[0].Substring(0, 5);
        }
    }
}

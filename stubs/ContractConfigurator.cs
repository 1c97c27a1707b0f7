// Small replacement for the Contract Configurator members that src/ and example/ call, written from those callers.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ContractConfigurator
{
    public abstract class BehaviourFactory
    {
        public virtual bool Load(ConfigNode configNode)
        {
            return true;
        }

        public abstract ContractBehaviour Generate(ConfiguredContract contract);
    }

    // The host calls the public methods; behaviours override the protected ones.
    public class ContractBehaviour
    {
        public void Accept()
        {
            OnAccepted();
        }

        public void Load(ConfigNode configNode)
        {
            OnLoad(configNode);
        }

        public void Save(ConfigNode configNode)
        {
            OnSave(configNode);
        }

        protected virtual void OnAccepted()
        {
        }

        protected virtual void OnLoad(ConfigNode configNode)
        {
        }

        protected virtual void OnSave(ConfigNode configNode)
        {
        }
    }

    public class ConfiguredContract : Contracts.Contract
    {
    }

    public static class ConfigNodeUtil
    {
        // A required value: handed to setter when present; when absent an error is written and false returned.
        public static bool ParseValue<T>(ConfigNode configNode, string key, Action<T> setter, BehaviourFactory obj)
        {
            string value = configNode.GetValue(key);
            if (value == null)
            {
                Console.Error.WriteLine(obj.GetType().Name + ": required value '" + key + "' is missing from " + configNode.name);
                return false;
            }
            setter(ParseValue<T>(configNode, key, false));
            return true;
        }

        public static T ParseValue<T>(ConfigNode configNode, string key, bool allowExpression)
        {
            return (T)Convert.ChangeType(configNode.GetValue(key), typeof(T), CultureInfo.InvariantCulture);
        }
    }

    public class ContractGroup
    {
        public static List<ContractGroup> AllGroups = new List<ContractGroup>();
        public string name;

        public ContractGroup(string name)
        {
            this.name = name;
        }

        public bool BelongsToGroup(ContractType contractType)
        {
            return contractType.group == this;
        }
    }

    public class ContractType
    {
        public static List<ContractType> AllContractTypes = new List<ContractType>();
        public string name;
        public ContractGroup group;

        public ContractType(string name, ContractGroup group)
        {
            this.name = name;
            this.group = group;
        }
    }

    public static class ContractDisabler
    {
        // Each disabled contract type's name, with the group that disabled it.
        public static Dictionary<string, ContractGroup> DisabledContracts = new Dictionary<string, ContractGroup>();

        public static void SetContractToDisabled(string contractType, ContractGroup group)
        {
            DisabledContracts[contractType] = group;
        }
    }
}

/*
 * Registers the Pagination module, loaded eagerly (OnDemand false), whose initialization only
 * writes a log line.
 */
using UnityEngine;
using Tomato.Modularity;

namespace PaginationControl
{
    [Module(ModuleName = "Pagination", OnDemand = false)]
    public class PaginationModule : IModule
    {
        public void Initialize(object parameter)
        {
            Debug.Log("Module <PageSelector> Initialize");
        }
    }
}

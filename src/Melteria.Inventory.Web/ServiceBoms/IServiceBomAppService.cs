/*
 * Contract for loading one service bill of materials, answering NotFound when it is missing.
 */
using System;
using System.Threading.Tasks;
using Ardalis.Result;

namespace Melteria.Inventory.ServiceBoms;

public interface IServiceBomAppService
{
    Task<Result<ServiceBomDto>> GetAsync(Guid id);
}

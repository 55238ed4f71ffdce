/*
 * Contract for reversing one movement by id, with the outcome reported as a Result.
 */
using System;
using System.Threading.Tasks;
using Ardalis.Result;

namespace Melteria.Inventory.Movements;

public interface IMovementsAppService
{
    Task<Result> ReverseAsync(Guid id, string? reason);
}

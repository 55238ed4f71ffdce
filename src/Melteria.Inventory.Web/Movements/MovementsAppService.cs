/*
 * Reverses a stock movement. It checks sign-in and the movements permission first, then loads the
 * movement and refuses ones already reversed or that are themselves reversals. It then records the
 * opposite movement.
 */
using System;
using System.Threading.Tasks;
using Ardalis.Result;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.DependencyInjection;

namespace Melteria.Inventory.Movements;

public class MovementsAppService(InventoryDbContext dbContext, ICurrentUser currentUser, IPermissionChecker permissionChecker)
    : IMovementsAppService, ITransientDependency
{
    public async Task<Result> ReverseAsync(Guid id, string? reason)
    {
        if (!currentUser.IsAuthenticated)
        {
            return Result.Unauthorized();
        }

        if (!await permissionChecker.IsGrantedAsync(InventoryPermissions.Movements.Default))
        {
            return Result.Forbidden();
        }

        var movement = await dbContext.Movements.FindAsync(id);
        if (movement == null)
        {
            return Result.NotFound();
        }

        if (movement.IsReversed)
        {
            return Result.Error("The movement is already reversed.");
        }

        // Only movements created by this method carry a ReversalOfId, so this keeps a reversal
        // from being undone by another reversal.
        if (movement.ReversalOfId != null)
        {
            return Result.Error("A reversal can't be reversed.");
        }

        dbContext.Movements.Add(new Movement
        {
            ConsumableId = movement.ConsumableId,
            BranchId = movement.BranchId,
            Quantity = -movement.Quantity,
            ReversalOfId = movement.Id,
            Reason = reason
        });
        // The new movement and the flag on the original are written by one SaveChangesAsync. For
        // example, a movement of 5 gains a movement of -5 whose ReversalOfId points back at it.
        movement.IsReversed = true;
        await dbContext.SaveChangesAsync();
        return Result.Success();
    }
}

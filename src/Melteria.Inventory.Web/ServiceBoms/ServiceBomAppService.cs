/*
 * Reads a service bill of materials with its lines and maps it to a DTO, answering NotFound for an
 * unknown id.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Ardalis.Result;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;

namespace Melteria.Inventory.ServiceBoms;

public class ServiceBomAppService(InventoryDbContext dbContext) : IServiceBomAppService, ITransientDependency
{
    public async Task<Result<ServiceBomDto>> GetAsync(Guid id)
    {
        // FirstOrDefaultAsync gives null instead of throwing, and that null becomes the NotFound
        // result.
        var bom = await dbContext.ServiceBoms.Include(x => x.Lines).FirstOrDefaultAsync(x => x.Id == id);
        if (bom == null)
        {
            return Result<ServiceBomDto>.NotFound();
        }

        // The DTO converts implicitly to a successful Result.
        return new ServiceBomDto
        {
            ServiceId = bom.ServiceId,
            BranchId = bom.BranchId,
            Lines = [.. bom.Lines.Select(line => new ServiceBomLineDto { ConsumableId = line.ConsumableId, Quantity = line.Quantity })]
        };
    }
}

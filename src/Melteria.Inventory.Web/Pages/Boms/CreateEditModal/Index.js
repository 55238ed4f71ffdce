(function () {
    function selectOption(select, id) {
        if (!id) {
            return;
        }
        if (!Array.from(select.options).some(function (option) { return option.value === id; })) {
            select.add(new Option(id, id));
        }
        select.value = id;
    }

    function init() {
        var linesBody = document.getElementById('linesBody');
        var template = document.getElementById('lineRowTemplate');

        function addLine(line) {
            var row = template.content.firstElementChild.cloneNode(true);
            if (line) {
                selectOption(row.querySelector('.line-consumable'), line.consumableId);
                row.querySelector('.line-quantity').value = line.quantity;
            }
            linesBody.appendChild(row);
        }

        selectOption(document.getElementById('serviceId'), initialServiceId);
        selectOption(document.getElementById('branchId'), initialBranchId);
        existingLines.forEach(addLine);

        document.getElementById('addLine').addEventListener('click', function () {
            addLine();
        });
        linesBody.addEventListener('click', function (event) {
            var remove = event.target.closest('.remove-line');
            if (remove) {
                remove.closest('tr').remove();
            }
        });
    }

    if (document.readyState === 'loading') {
        document.addEventListener('DOMContentLoaded', init);
    } else {
        init();
    }
})();

(function () {
    function init() {
        var form = document.getElementById('reverseForm');
        form.addEventListener('submit', async function (event) {
            event.preventDefault();
            var response = await fetch('/Movements/ReverseModal', {
                method: 'POST',
                body: new URLSearchParams({
                    Id: document.getElementById('reverseMovementId').value,
                    Reason: document.getElementById('reverseReason').value,
                    __RequestVerificationToken: form.querySelector('[name="__RequestVerificationToken"]').value
                })
            });
            if (response.redirected) {
                location.reload();
            } else {
                alert(await response.text());
            }
        });
    }

    if (document.readyState === 'loading') {
        document.addEventListener('DOMContentLoaded', init);
    } else {
        init();
    }
})();

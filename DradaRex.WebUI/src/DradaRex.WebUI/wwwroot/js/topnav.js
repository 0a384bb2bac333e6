// Fills the top bar's #taskbar with the current session: user and active database.
(function () {
    var taskbar = document.getElementById("taskbar");
    if (!taskbar) {
        return;
    }
    fetch("/api/session/current")
        .then(function (response) { return response.ok ? response.json() : null; })
        .then(function (session) {
            if (session) {
                taskbar.textContent = session.username + " · " + (session.activeDatabase || "");
            }
        });
})();

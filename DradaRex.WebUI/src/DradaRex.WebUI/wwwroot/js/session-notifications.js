// Listens on SessionNotificationHub for the end of this browser's session and leaves for
// /session-terminated, unless the user is logging out (TopNav sets window.top.isNormalLogout).
(function () {
    if (!window.signalR) {
        return;
    }
    var connection = new signalR.HubConnectionBuilder()
        .withUrl("/hubs/session-notifications")
        .withAutomaticReconnect()
        .build();
    connection.on("SessionTerminated", function () {
        if (!window.top.isNormalLogout) {
            window.top.location.href = "/session-terminated";
        }
    });
    connection.start().catch(function () { });
})();

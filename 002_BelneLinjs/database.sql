-- The BelneLinjs database (Model1.edmx's tables) on MariaDB, with its user. Safe to load again.
CREATE DATABASE IF NOT EXISTS BelneLinjs CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'belnelinjs'@'localhost' IDENTIFIED BY 'belnelinjs';
GRANT ALL PRIVILEGES ON BelneLinjs.* TO 'belnelinjs'@'localhost';
USE BelneLinjs;

CREATE TABLE IF NOT EXISTS t1 (
    id INT NOT NULL PRIMARY KEY,
    title VARCHAR(50) NULL,
    img VARCHAR(50) NULL,
    test VARCHAR(50) NULL
);

CREATE TABLE IF NOT EXISTS t2 (
    id INT NOT NULL PRIMARY KEY,
    title VARCHAR(50) NULL,
    alrt VARCHAR(50) NULL,
    img_larg VARCHAR(50) NULL,
    img_min VARCHAR(50) NULL
);

CREATE TABLE IF NOT EXISTS Table1 (
    id INT NOT NULL PRIMARY KEY,
    name VARCHAR(50) NULL
);
